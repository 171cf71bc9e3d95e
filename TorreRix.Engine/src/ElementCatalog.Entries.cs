internal static partial class ElementCatalog
{
    private sealed partial class AttributeInfo
    {
        private string name;

        private System.Collections.Generic.Dictionary<string, string> values;

        /// <summary>
        /// Stores the name through SetName; values is not set here, so it stays null after
        /// construction.
        /// </summary>
        internal AttributeInfo(string attributeName)
        {
            SetName(attributeName);
        }
    }

    private sealed partial class ElementInfo
    {
        private bool isActive;

        private string label;

        private System.Collections.Generic.List<string> tags;

        private System.Collections.Generic.Dictionary<string, ElementCatalog.AttributeInfo> entries;

        internal ElementInfo(string text)
        {
            Assign(text);
            // Passes a new empty List<string>, the same value the params overload uses for null or
            // empty items.
            Assign(new System.Collections.Generic.List<string>());
        }

        internal ElementInfo(string text, params string[] items)
        {
            Assign(text);
            // A non-empty items array is copied into a new list; a call with no extra arguments
            // passes an empty array and gets an empty list.
            Assign(!TorreRix.Engine.CollectionExtensions.IsCollectionNullOrEmpty<string>(items) ? new System.Collections.Generic.List<string>(items) : new System.Collections.Generic.List<string>());
        }
    }
}
