/*
 * Menu item image with an alternative label. Click returns a WorkflowStateChangeResult, the type
 * that PlateformSpecificUpdateForm takes.
 */
namespace TorreRix.Engine
{
    public interface IRadialMenuItem : IWorkflowImage
    {
        string AlternativeLabel { get; }

        int AlternativeLabelFontSize { get; }

        int ComputedBackgroundColor { get; }

        int ComputedAlternativeLabelTextColor { get; }

        WorkflowStateChangeResult Click();
    }
}
