namespace TorreRix.Engine.Core
{
    /// <summary>
    /// Shared constants the engine's actions import with `using static`.
    /// </summary>
    public static class Static
    {
        /// <summary>
        /// HTTP status names an API problem answer carries (matched by name).
        /// </summary>
        public enum StatusCode
        {
            NOT_FOUND = 404
        }
    }
}
