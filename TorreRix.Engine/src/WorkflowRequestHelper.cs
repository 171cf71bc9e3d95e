using System.Collections.Generic;

namespace TorreRix.Engine
{
    /// <summary>
    /// How a compiled request names its call on an API: the route comes from the request DTO's own
    /// name (DispatchApiRoutes.RouteOf), or from the action when there is no payload.
    /// </summary>
    internal sealed class WorkflowRequestHelper
    {
        private readonly RequestApiDestinationEnum destination;

        internal WorkflowRequestHelper(RequestApiDestinationEnum destination)
        {
            this.destination = destination;
        }

        internal string GetMethod(ActionARealiserEnum action, object payload, WorkflowContext workflowContext)
        {
            return payload == null ? action.ToString() : DispatchApiRoutes.RouteOf(payload.GetType());
        }

        internal string GetMethodIdentifier(ActionARealiserEnum action, WorkflowContext workflowContext)
        {
            return destination + "." + action;
        }
    }

    internal static class RequestApiDestinationExtensions
    {
        internal static WorkflowRequestHelper GetWorkflowRequestHelper(this RequestApiDestinationEnum destination)
        {
            return new WorkflowRequestHelper(destination);
        }
    }

    public partial class WorkflowContext
    {
        /// <summary>
        /// The APIs the engine has a session for (the first one is a request's default).
        /// </summary>
        internal List<RequestApiDestinationEnum> GetApiDestinations()
        {
            return Engine.GetLocalizationService().GetRequestApiDestinations();
        }
    }
}
