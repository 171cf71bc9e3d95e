using TorreRix.Engine;

/// <summary>
/// The option types' interface properties, over their fields.
/// </summary>
internal static partial class ConfigurationHelpers
{
    internal sealed partial class ValueOption
    {
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public object Payload
        {
            get { return payload; }
            set { payload = value; }
        }
    }
}
