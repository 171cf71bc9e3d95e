internal static partial class ConfigurationHelpers
{
    internal sealed partial class ValueOption : SerializationHelpers.IToggleable, SerializationHelpers.IdentityContract, SerializationHelpers.IPayloadHolder
    {
        /// <summary>
        /// The enabled flag and payload object match the Enabled and Payload members of the
        /// implemented interfaces.
        /// </summary>
        private bool enabled;
        private object payload;
    }
}
