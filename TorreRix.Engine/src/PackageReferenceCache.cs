namespace TorreRix.Engine
{
    /// <summary>
    /// Describes a package reference.
    /// </summary>
    public class PackageReferenceCache
    {
        /// <summary>
        /// Plain data holder with no validation; every field starts at its default (null strings,
        /// zero index, not mandatory) until set.
        /// </summary>
        private string label;
        private string value;
        private int index;
        private bool isMandatory;

        /// <summary>
        /// Gets or sets the reference label.
        /// </summary>
        public string Label
        {
            get => this.label;
            set => this.label = value;
        }

        /// <summary>
        /// Gets or sets the reference value.
        /// </summary>
        public string Value
        {
            get => this.value;
            set => this.value = value;
        }

        /// <summary>
        /// Gets or sets the reference index when multiple references.
        /// </summary>
        public int Index
        {
            // Only the setter writes this; nothing here checks the range, so zero is both the
            // default and a valid index.
            get => this.index;
            set => this.index = value;
        }

        /// <summary>
        /// Gets or sets a value to indicate if the reference is mandatory.
        /// </summary>
        public bool IsMandatory
        {
            get => this.isMandatory;
            set => this.isMandatory = value;
        }
    }
}
