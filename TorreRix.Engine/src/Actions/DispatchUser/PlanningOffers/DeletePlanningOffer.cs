/*
 * Deletes one planning offer through the dispatch API and turns a failed call into a workflow
 * outcome. RunCore fills the request with the tag-replaced Id and IdPlanning and sends it with the
 * DELETE verb. On success it returns a new succeeded response. On failure OnApiResponseAuxiliary
 * reads the first parsed API error. Two fixed error names hand control to the ActionOffreDepassee
 * or ActionOffreNonTrouvee workflow action, and any other name is logged and shown in an error
 * dialog.
 */
using TorreRix.Engine.API.DispatchUser.Appointments;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using System;
using System.Globalization;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchUser.Appointments.PlanningOffers;
using TorreRix.Engine.API.DispatchUser.Appointments.Plannings;
using TorreRix.Engine.Core;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchUser;
namespace TorreRix.Engine.Actions.DispatchUser.PlanningOffers
{
    [XmlRoot("DeletePlanningOffer", Namespace = "", IsNullable = false)]
    public sealed class DeletePlanningOffer : ProcessAction, IWaitScreenAction
    {
        /// <summary>
        /// Name of the workflow action run when the first API error matches the first fixed name
        /// checked in OnApiResponseAuxiliary; when it is blank, a translated error dialog is shown
        /// instead.
        /// </summary>
        [XmlAttribute]
        public string ActionOffreDepassee { get; set; }
        [XmlAttribute]
        public string Id { get; set; }
        [XmlAttribute]
        public string IdPlanning { get; set; }
        /// <summary>
        /// DefaultValue only lets the XML serializer omit a false value and assigns nothing, so an
        /// absent attribute stays false as the bool default.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool EcranAttente { get; set; }
        /// <summary>
        /// Counterpart of ActionOffreDepassee, used for the second fixed error name.
        /// </summary>
        [XmlAttribute]
        public string ActionOffreNonTrouvee { get; set; }

        private IWorkflowResponse OnApiResponseAuxiliary(IWorkflowResponse response, WorkflowContext context)
        {
            // Reached only after a failed call, so a failure with no body goes back unchanged with
            // Succeeded still false.
            if (response.ApiResponse.IsNullOrWhiteSpace())
            {
                return response;
            }

            // Every branch of the loop body returns, so only the first parsed item counts; an
            // empty list falls through and returns the failed response.
            foreach (var error in SerializationHelpers.ParseItems(response.ApiResponse, context))
            {
                var errorName = error.GetName();
                if (errorName == StreamStateHolder.GetString(-2037950051))
                {
                    return ExecuteActionOffreDepassee(context);
                }
                if (errorName == StreamStateHolder.GetString(-2037951620))
                {
                    return ExecuteActionOffreNonTrouvee(context);
                }
                LoggingTools.LogError(String.Format(CultureInfo.InvariantCulture,
                    StreamStateHolder.GetString(-2037951982),
                    error.GetName()), true, context);
                return ShowDialog.ShowErrorDialog(context, error.GetContent());
            }

            return response;
        }

        private IWorkflowResponse ExecuteActionOffreNonTrouvee(WorkflowContext context)
        {
            if (ActionOffreNonTrouvee.IsNullOrWhiteSpace())
            {
                return ShowDialog.ShowErrorDialog(context, EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2037950079), context));
            }
            // The configured action runs against this action's DataSource; unless its result asks
            // to go back to the caller, the same translated error dialog replaces it.
            var executionResult = WorkflowEngine.Exec(ActionOffreNonTrouvee, context, DataSource);
            if (!executionResult.ReturnThisResponseToCaller)
            {
                var response = ShowDialog.ShowErrorDialog(context, EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2037950079), context));
                return response;
            }
            return executionResult;
        }

        private IWorkflowResponse ExecuteActionOffreDepassee(WorkflowContext context)
        {
            if (ActionOffreDepassee.IsNullOrWhiteSpace())
            {
                return ShowDialog.ShowErrorDialog(context, EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2037950124), context));
            }
            var executionResult = WorkflowEngine.Exec(ActionOffreDepassee, context, DataSource);
            if (!executionResult.ReturnThisResponseToCaller)
            {
                var response = ShowDialog.ShowErrorDialog(context, EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2037950124), context));
                return response;
            }
            return executionResult;
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            PlanningOfferV1Dto offer = new PlanningOfferV1Dto { Id = WorkflowEngine.ReplaceTagsInternal(context, Id, DataSource), PlanningId = WorkflowEngine.ReplaceTagsInternal(context, IdPlanning, DataSource) };
            WorkflowResponse<object> response = DispatchApiRoutes.Send<object>(RequestApiDestinationEnum.DispatchUser, offer, offer.GetType(), EcranAttente, context, HttpRequestParameter.DeleteHttpVerb);
            // Any body from a successful delete is discarded, so callers only learn that it
            // succeeded.
            return response.Succeeded ? new WorkflowResponse { Succeeded = true } : OnApiResponseAuxiliary(response, context);
        }
    }
}
