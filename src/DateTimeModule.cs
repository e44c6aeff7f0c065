using System;

/// <summary>
/// The server's time. The server keeps UTC, and this client's clock is taken to agree with it.
/// </summary>
public static class DateTimeModule
{
    public static DateTime ServerNow
    {
        get { return DateTime.UtcNow; }
    }
}
