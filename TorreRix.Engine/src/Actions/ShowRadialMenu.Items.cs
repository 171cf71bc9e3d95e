using System.Collections.Generic;
using System.Linq;

namespace TorreRix.Engine.Actions
{
    public sealed partial class ShowRadialMenu
    {
        /// <summary>
        /// The menu's items as the platform reads them.
        /// </summary>
        List<IRadialMenuItem> IRadialMenu.Items => RadialMenuItems == null ? new List<IRadialMenuItem>() : RadialMenuItems.Cast<IRadialMenuItem>().ToList();
    }

    /// <summary>
    /// A suspended run (Suspend): the run state pushed on the variable bag while the function's
    /// children wait; a second Suspend does not nest.
    /// </summary>
    internal sealed class SuspendState : ViewStateBase
    {
        internal SuspendState(ViewStateBase parent) : base(parent)
        {
        }
    }
}

namespace TorreRix.Engine
{
    public static partial class StringExtensions
    {
        /// <summary>
        /// The text is null, empty or blank (called by class name, not as an extension).
        /// </summary>
        internal static bool IsNullOrWhiteSpace(string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }
    }
}
