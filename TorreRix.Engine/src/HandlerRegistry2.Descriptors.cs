internal static partial class HandlerRegistry2
{
    private sealed partial class ActionDescriptor
    {
        /// <summary>
        /// The kind of the action a barcode element starts.
        /// </summary>
        internal string Kind
        {
            get { return kind; }
            private set { kind = value; }
        }

        /// <summary>
        /// What the action applies to.
        /// </summary>
        internal string Target
        {
            get { return target; }
            private set { target = value; }
        }
    }
}
