using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// The server an action talks to: its own Api when set, otherwise the first destination the
    /// session can reach (ApiDestinations2, as an Operation resolves it).
    /// </summary>
    internal static class ApiDestinationResolver
    {
        internal static RequestApiDestinationEnum GetApiDestination(IApiDestinationHolder action, WorkflowContext context)
        {
            if (action.Api != RequestApiDestinationEnum.NotSet)
            {
                return action.Api;
            }

            return ApiDestinations2.GetPossibleApiDestinations(context).SafeFirstItem();
        }
    }
}
