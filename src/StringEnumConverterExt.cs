using Newtonsoft.Json.Converters;

/// <summary>
/// Writes an enum as its name and reads it back from the name.
/// </summary>
public class StringEnumConverterExt : StringEnumConverter
{
}
