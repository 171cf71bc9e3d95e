namespace TorreRix.Engine.Tools
{
    public static partial class PlatformSpecificTools
    {
        /// <summary>
        /// The platform's name, cached by GetCachedPlatform.
        /// </summary>
        private static string ResolveCachedPlatform()
        {
            return WorkflowEngine.PlatformSpecific.GetPlatformName();
        }
    }
}
