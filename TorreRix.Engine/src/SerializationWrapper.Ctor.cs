namespace TorreRix.Engine
{
    public sealed partial class SerializationWrapper
    {
        /// <summary>
        /// An empty wrapper, filled by an initializer or by the JSON reader.
        /// </summary>
        public SerializationWrapper()
        {
        }
    }
}
