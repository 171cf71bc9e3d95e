namespace TorreRix.Engine
{
    /// <summary>
    /// The platform the desktop defaults of WorkflowConfiguration apply to. (Its files imported it
    /// from a TorreRix.Engine.Constants.Enumerations namespace, which cannot exist beside the class
    /// TorreRix.Engine.Constants; those two using lines were dropped.)
    /// </summary>
    internal static class Platforms
    {
        internal const string PlatformName = Tools.PlatformSpecificTools.WindowsPlatformName;
    }
}
