namespace TorreRix.Engine.Core.I18N
{
    /// <summary>
    /// A text read from a workflow value in its standard form: without the spaces around it.
    /// </summary>
    public sealed class FlowStandardString
    {
        private readonly string value;

        private FlowStandardString(string value)
        {
            this.value = value == null ? null : value.Trim();
        }

        public static explicit operator FlowStandardString(string value)
        {
            return new FlowStandardString(value);
        }

        public static implicit operator string(FlowStandardString value)
        {
            return value == null ? null : value.value;
        }

        public override string ToString()
        {
            return value;
        }
    }
}
