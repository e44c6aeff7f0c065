using System;

/// <summary>
/// The game's clock. No offset from the server's clock is known here, so server time is UTC.
/// </summary>
public static class DateTimeModule
{
    public static DateTime ServerNow
    {
        get { return DateTime.UtcNow; }
    }
}
