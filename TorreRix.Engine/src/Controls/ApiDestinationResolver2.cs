using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.Controls
{
    /// <summary>
    /// The server a control reads its lists from: its own Api when set, otherwise the first
    /// destination the session can reach (as ApiDestinationResolver does for the actions).
    /// </summary>
    internal static class ApiDestinationResolver2
    {
        internal static RequestApiDestinationEnum GetValue(IRequestApiTarget control, WorkflowContext workflowContext)
        {
            if (control.Api != RequestApiDestinationEnum.NotSet)
            {
                return control.Api;
            }

            return ApiDestinations2.GetPossibleApiDestinations(workflowContext).SafeFirstItem();
        }

        internal static RequestApiDestinationEnum GetValidDestinationApi(IRequestApiTarget control, WorkflowContext workflowContext)
        {
            return GetValue(control, workflowContext);
        }

        internal static RequestApiDestinationEnum ResolveApiDestination(IRequestApiTarget control, WorkflowContext workflowContext)
        {
            return GetValue(control, workflowContext);
        }
    }
}
