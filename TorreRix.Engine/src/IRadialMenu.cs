/*
 * Radial menu image with a list of items. Its center button and separator colors are computed as
 * ints from a WorkflowContext each time they are requested.
 */
using System.Collections.Generic;

namespace TorreRix.Engine
{
    /// <summary>
    /// IRadialMenu interface.
    /// </summary>
    public interface IRadialMenu : IWorkflowImage
    {
        List<IRadialMenuItem> Items { get; }

        int GetComputedCenterButtonBackgroundColor(WorkflowContext workflowContext);

        int GetComputedCenterButtonBorderColor(WorkflowContext workflowContext);

        int GetComputedItemSeparatorColor(WorkflowContext workflowContext);
    }
}
