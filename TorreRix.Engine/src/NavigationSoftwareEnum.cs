/*
 * Navigation app choice; only Defaut carries a localization key for display.
 */
using TorreRix.Engine.Core.Attributes;

namespace TorreRix.Engine
{
    public enum NavigationSoftwareEnum
    {
        [WorkflowLocalization("Dispatch.Shared.Basics.DefaultBis")]
        Defaut,
        GoogleMaps,
        Waze,
    }
}
