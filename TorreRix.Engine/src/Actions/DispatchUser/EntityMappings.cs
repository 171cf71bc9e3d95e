using System.Collections.Generic;
using TorreRix.Engine.API.DispatchUser.Appointments.Plannings;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.Actions.DispatchUser
{
    /// <summary>
    /// DispatchUser queries of single entities, sent through DispatchApiRoutes (route from the DTO's name).
    /// </summary>
    internal static partial class EntityMappings
    {
        /// <summary>
        /// The planning of that id, with only the requested fields (all when none), read (GET) from the planning route.
        /// </summary>
        internal static WorkflowResponse<PlanningV1Dto> QueryPlanning(WorkflowContext context, EnabledReferencedItem args)
        {
            return DispatchApiRoutes.Send<PlanningV1Dto>(RequestApiDestinationEnum.DispatchUser, new { Id = args.GetId(), Fields = args.GetSpan() }, typeof(PlanningV1Dto), args.IsEnabled(), context, HttpRequestParameter.GetHttpVerb);
        }

        /// <summary>
        /// An entity id, the fields to load and whether the wait screen shows.
        /// </summary>
        internal sealed class EnabledReferencedItem
        {
            private string id;
            private List<string> span;
            private bool enabled;

            internal void SetId(string value) => id = value;

            internal string GetId() => id;

            internal void Span(List<string> value) => span = value;

            internal List<string> GetSpan() => span;

            internal void Enabled(bool value) => enabled = value;

            internal bool IsEnabled() => enabled;
        }
    }

    internal static class AttributeHelpers
    {
        /// <summary>
        /// The fields an action asks for (its Fields attribute, comma separated).
        /// </summary>
        internal static List<string> GetSpan(IAttributeValue action)
        {
            return action.Fields.SplitStrings(',', true, true);
        }
    }
}
