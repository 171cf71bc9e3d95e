/*
 * Pairs the string settings OnClick and OnDoubleClick with DoClick and DoDoubleClick, each
 * returning a WorkflowStateChangeResult.
 */
namespace TorreRix.Engine.Interfaces.Controls
{
    public interface IClickable
    {
        string DataSourcePathOnClick { get; set; }

        string OnClick { get; set; }

        WorkflowStateChangeResult DoClick();

        string OnDoubleClick { get; set; }

        WorkflowStateChangeResult DoDoubleClick();
    }
}
