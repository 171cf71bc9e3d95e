/*
 * Deletes a planning on the DispatchUser API by sending a PlanningV1Dto that holds only the
 * tag-replaced Id, using the DELETE verb. On success a bare succeeded response is returned. On
 * failure, the first error code in the API response picks a handler: 1069 and 1070 run the
 * workflows named by ActionPlanningNonVide and ActionOffresDepassees, and 1115 runs
 * ActionPlanningNonTrouvee. Any other code is logged and its message shown. Every handler ends in
 * an error dialog unless its workflow asks to return its own response to the caller.
 */
using System.Dynamic;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using Newtonsoft.Json.Linq;
using System.Globalization;
using TorreRix.Engine.API.DispatchUser.Appointments.Plannings;
using TorreRix.Engine.API.DispatchUser.Appointments.PlanningOffers;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchUser.Appointments.PlanningEntity;

namespace TorreRix.Engine.Actions.DispatchUser.Plannings
{
    [System.Xml.Serialization.XmlRootAttribute("DeletePlanning", Namespace = "", IsNullable = false)]
    public sealed class DeletePlanning : ProcessAction, IWaitScreenAction
    {
        /// <summary>
        /// Workflow run on error 1069. If it is blank, the dialog "Planning not empty" is shown
        /// directly.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ActionPlanningNonVide { get; set; }

        /// <summary>
        /// Workflow run on error 1070.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ActionOffresDepassees { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool EcranAttente { get; set; }

        /// <summary>
        /// Workflow run on error 1115. If it is blank, a translated "missing" dialog is shown.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ActionPlanningNonTrouvee { get; set; }

        /// <summary>
        /// As in the other planning actions, the method returns on the first parsed error, and a
        /// blank ApiResponse passes through unchanged.
        /// </summary>
        private IWorkflowResponse HandleErrorWorflows(IWorkflowResponse response, WorkflowContext context)
        {
            if (response.ApiResponse.IsNullOrWhiteSpace()) { return response; }
            //create error messages from ApiResponse
            foreach (SerializationHelpers.ProblemError error in SerializationHelpers.ParseItems(response.ApiResponse, context))
            {
                switch (error.Code)
                {
                    case "1069":
                        return HandlePlanningNotEmptyActionWorkflow(context);
                    case "1070":
                        return HandleActionOffersInactiveActionWorkflow(context);

                    //Planning Not Found
                    case "1115":
                        return HandleActionPlanningNotFoundActionWorkflow(context);

                    default:
                        LoggingTools.LogError(string.Format(CultureInfo.InvariantCulture, "Error : {0}", error.Code), true, context);
                        return ShowDialog.ShowErrorDialog(context, error.Message);
                }
            }

            return response;
        }

        /// <summary>
        /// The fallback text here is passed to ShowErrorDialog as a literal, without going through
        /// EmbeddedLocalization.GetTranslation.
        /// </summary>
        private IWorkflowResponse HandlePlanningNotEmptyActionWorkflow(WorkflowContext context)
        {
            if (!ActionPlanningNonVide.IsNullOrWhiteSpace())
            {
                IWorkflowResponse resp = WorkflowEngine.Exec(ActionPlanningNonVide, context, DataSource);
                if (resp.ReturnThisResponseToCaller == true) { return resp; }
            }

            IWorkflowResponse r = ShowDialog.ShowErrorDialog(context, "Planning not empty");

            return r;
        }

        /// <summary>
        /// A blank attribute and a workflow that does not hand back its response show the same
        /// translated dialog.
        /// </summary>
        private IWorkflowResponse HandleActionPlanningNotFoundActionWorkflow(WorkflowContext context)
        {
            if (ActionPlanningNonTrouvee.IsNullOrWhiteSpace())
            {
                //techno support
                return ShowDialog.ShowErrorDialog(context,
                    EmbeddedLocalization.GetTranslation("'Planning not found' action is missing", context));
            }

            IWorkflowResponse resp = WorkflowEngine.Exec(ActionPlanningNonTrouvee, context, DataSource);

            if (resp.ReturnThisResponseToCaller == true) { return resp; }
            
            //refused to stop : techno support
            IWorkflowResponse r = ShowDialog.ShowErrorDialog(context,
                EmbeddedLocalization.GetTranslation("'Planning not found' action is missing", context));

            return r;
        }

        /// <summary>
        /// Runs ActionOffresDepassees when it is set. Otherwise, or when the workflow does not
        /// return to the caller, the translated dialog below is shown.
        /// </summary>
        private IWorkflowResponse HandleActionOffersInactiveActionWorkflow(WorkflowContext context)
        {
            if (!ActionOffresDepassees.IsNullOrWhiteSpace())
            {
                IWorkflowResponse resp = WorkflowEngine.Exec(ActionOffresDepassees, context, DataSource);
                if (resp.ReturnThisResponseToCaller == true) { return resp; }
            }

            return ShowDialog.ShowErrorDialog(context,
                EmbeddedLocalization.GetTranslation("'Dates offre hors limite' action is missing", context));
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The planning (Id, tags replaced) is removed; a refusal (planning not empty, not found,
            // offers outdated) goes to its handler.
            PlanningV1Dto planning = new PlanningV1Dto { Id = WorkflowEngine.ReplaceTagsInternal(context, Id, DataSource) };
            // The DELETE verb is passed through HttpRequestParameter. The result type is object
            // because no body from the response is used.
            WorkflowResponse<object> response = DispatchApiRoutes.Send<object>(RequestApiDestinationEnum.DispatchUser, planning, planning.GetType(), EcranAttente, context, HttpRequestParameter.DeleteHttpVerb);
            // Success discards the response. Failure hands the raw response to
            // HandleErrorWorflows.
            return response.Succeeded ? new WorkflowResponse { Succeeded = true } : HandleErrorWorflows(response, context);
        }
    }
}
