using System.Globalization;

/// <summary>
/// The code's hidden strings. Each one stands as its own number: no text is decoded here. Global,
/// like the files of the engine that call it from no namespace.
/// </summary>
internal static class StreamStateHolder
{
    internal static string GetString(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}
