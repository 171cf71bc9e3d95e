/*
 * Toolbar buttons are told, with a workflow context, when new missions are available.
 */
using TorreRix.Engine;

internal interface IToolBarButtons
{
    void NewMissionsAvailableEvent(WorkflowContext workflowContext);
}
