/// <summary>
/// The setters the ElementCatalog entries' constructors (ElementCatalog.Entries.cs) go through.
/// </summary>
internal static partial class ElementCatalog
{
    private sealed partial class AttributeInfo
    {
        private void SetName(string value)
        {
            name = value;
        }
    }

    private sealed partial class ElementInfo
    {
        private void Assign(string text)
        {
            label = text;
        }

        private void Assign(System.Collections.Generic.List<string> items)
        {
            tags = items;
        }
    }
}
