/*
 * Updates one planning offer on the DispatchUser API from a workflow step whose settings arrive as
 * XML attribute strings. RunCore replaces tags in each attribute and converts the results into the
 * command's dates, closed flag and capacity before sending it. Success yields a bare succeeded
 * response, and the returned offer is not kept. A failed send goes to HandleErrorWorflows, which
 * reads the error codes from the API response and passes the first one to a handler. Each handler
 * runs the workflow named in its Action attribute, or shows an error dialog when that attribute is
 * blank or the workflow does not hand its response back.
 */
using System.Dynamic;
using System.Globalization;
using System.Linq;
using TorreRix.Engine.API.DispatchUser.Appointments.PlanningOffers;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchUser.Appointments.Plannings;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchUser;

namespace TorreRix.Engine.Actions.DispatchUser.PlanningOffers
{
    /// <summary>
    /// The element name read by XmlSerializer is UpdatePlanningOffer, and every setting below is an
    /// XML attribute on it.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("UpdatePlanningOffer", Namespace = "", IsNullable = false)]
    public sealed class UpdatePlanningOffer : ProcessAction, IPlanningOfferAction
    {
        /// <summary>
        /// Offer id. Tags are replaced in RunCore and the result is sent as is, with no blank check
        /// here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id { get; set; }

        /// <summary>
        /// Workflow run when the API answers with code 1007. Blank means the handler shows its
        /// error dialog instead.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ActionDatesOffreHorsLimite { get; set; }

        /// <summary>
        /// Workflow run on error code 1005, following the same blank rule as the other Action
        /// attributes.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ActionOffreEnConflit { get; set; }

        /// <summary>
        /// After tag replacement, ToDateTime turns this into StartUtcDateTime. DateFinUtc below is
        /// converted the same way into EndUtcDateTime.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DateDebutUtc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DateFinUtc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IdPlanning { get; set; }

        /// <summary>
        /// Read by FlowBoolean.FromString after tag replacement and sent as IsClosed.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Fermer { get; set; }

        /// <summary>
        /// Converted through FlowNumeric and then cast to decimal to become
        /// AvailableServiceCapacity.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Quantite { get; set; }

        /// <summary>
        /// Passed to DispatchApiRoutes.Send as its wait-screen flag. Because of
        /// DefaultValue(false), XmlSerializer omits the attribute when it is false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool EcranAttente { get; set; }

        /// <summary>
        /// Workflow run on error code 1048.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ActionDateDeDebutDansLePasse { get; set; }

        /// <summary>
        /// Workflow run on error code 1050.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ActionModificationOffreDansLePasse { get; set; }

        /// <summary>
        /// Workflow run on error code 1096.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ActionOffreNonTrouvee { get; set; }

        /// <summary>
        /// Returns the response untouched when ApiResponse is blank or parses to no errors.
        /// Otherwise it returns from inside the loop on the first parsed error, so any later errors
        /// in the same response are never looked at.
        /// </summary>
        private IWorkflowResponse HandleErrorWorflows(IWorkflowResponse response, WorkflowContext context)
        {
            if (response.ApiResponse.IsNullOrWhiteSpace()) { return response; }
            //create error messages from ApiResponse
            foreach (SerializationHelpers.ProblemError error in SerializationHelpers.ParseItems(response.ApiResponse, context))
            {
                // Codes are compared as strings. Only these five codes have dedicated handlers,
                // and every other code falls to default.
                switch (error.Code)
                {
                    case "1005":
                        return HandleConflitActionWorkflow(context);

                    case "1007":
                        return HandleDatesOffreHorsLimitActionWorkflow(context);

                    case "1048":
                        return HandleDateDeDebutFdansLePasse(context);

                    case "1050":
                        return HandleModificationOffreDansLePasse(context);

                    case "1096":
                        return HandleOffreNonTrouvableWorkflow(context);

                    default:
                        // An unmapped code is logged, formatted with the invariant culture, and
                        // the API's own message is shown to the user.
                        LoggingTools.LogError(string.Format(CultureInfo.InvariantCulture, "Error : {0}", error.Code), true, context);
                        return ShowDialog.ShowErrorDialog(context, error.Message);
                }
            }

            return response;
        }

        /// <summary>
        /// Shared handler pattern: a blank attribute shows the "missing" dialog; otherwise the
        /// named workflow runs against this action's DataSource.
        /// </summary>
        private IWorkflowResponse HandleConflitActionWorkflow(WorkflowContext context)
        {
            if (ActionOffreEnConflit.IsNullOrWhiteSpace())
            {
                //techno support
                return ShowDialog.ShowErrorDialog(context,
                    EmbeddedLocalization.GetTranslation("'Offer in Conflict' action is missing", context));
            }

            IWorkflowResponse resp = WorkflowEngine.Exec(ActionOffreEnConflit, context, DataSource);

            // The workflow's response is passed up only when it explicitly asks to go back to the
            // caller. In every other case the same "missing" dialog as above is shown, even though
            // the workflow did run.
            if (resp.ReturnThisResponseToCaller == true) { return resp; }
            
            //refused to stop : techno support
            IWorkflowResponse r = ShowDialog.ShowErrorDialog(context,
                EmbeddedLocalization.GetTranslation("'Offer in Conflict' action is missing", context));

            return r;
        }

        /// <summary>
        /// Same pattern as HandleConflitActionWorkflow, driven by ActionDatesOffreHorsLimite.
        /// </summary>
        private IWorkflowResponse HandleDatesOffreHorsLimitActionWorkflow(WorkflowContext context)
        {
            if (ActionDatesOffreHorsLimite.IsNullOrWhiteSpace())
            {
                //techno support
                return ShowDialog.ShowErrorDialog(context,
                    EmbeddedLocalization.GetTranslation("'Dates offre hors limite' action is missing", context));
            }

            IWorkflowResponse resp = WorkflowEngine.Exec(ActionDatesOffreHorsLimite, context, DataSource);

            if (resp.ReturnThisResponseToCaller == true) { return resp; }
            
            //refused to stop : techno support
            IWorkflowResponse r = ShowDialog.ShowErrorDialog(context,
                EmbeddedLocalization.GetTranslation("'Dates offre hors limite' action is missing", context));

            return r;
        }

        /// <summary>
        /// Same pattern, driven by ActionOffreNonTrouvee.
        /// </summary>
        private IWorkflowResponse HandleOffreNonTrouvableWorkflow(WorkflowContext context)
        {
            if (ActionOffreNonTrouvee.IsNullOrWhiteSpace())
            {
                //techno support
                return ShowDialog.ShowErrorDialog(context,
                    EmbeddedLocalization.GetTranslation("'Offer can't be found' action is missing", context));
            }

            IWorkflowResponse resp = WorkflowEngine.Exec(ActionOffreNonTrouvee, context, DataSource);

            if (resp.ReturnThisResponseToCaller == true) { return resp; }
            
            //refused to stop : techno support
            IWorkflowResponse r = ShowDialog.ShowErrorDialog(context,
                EmbeddedLocalization.GetTranslation("'Offer can't be found' action is missing", context));

            return r;
        }

        /// <summary>
        /// Same pattern, driven by ActionDateDeDebutDansLePasse. Both dialogs use the same
        /// translation key.
        /// </summary>
        private IWorkflowResponse HandleDateDeDebutFdansLePasse(WorkflowContext context)
        {
            if (ActionDateDeDebutDansLePasse.IsNullOrWhiteSpace())
            {
                return ShowDialog.ShowErrorDialog(context,
                    EmbeddedLocalization.GetTranslation("Your 'Date of the start is wrong dates' action is missing", context));
            }

            IWorkflowResponse resp = WorkflowEngine.Exec(ActionDateDeDebutDansLePasse, context, DataSource);

            if (resp.ReturnThisResponseToCaller == true) { return resp; }
            
            IWorkflowResponse r = ShowDialog.ShowErrorDialog(context,
                EmbeddedLocalization.GetTranslation("Your 'Date of the start is wrong dates' action is missing", context));

            return r;
        }

        /// <summary>
        /// Same pattern, driven by ActionModificationOffreDansLePasse.
        /// </summary>
        private IWorkflowResponse HandleModificationOffreDansLePasse(WorkflowContext context)
        {
            if (ActionModificationOffreDansLePasse.IsNullOrWhiteSpace())
            {
                return ShowDialog.ShowErrorDialog(context,
                    EmbeddedLocalization.GetTranslation("Your 'offer change in past' action is missing", context));
            }

            IWorkflowResponse resp = WorkflowEngine.Exec(ActionModificationOffreDansLePasse, context, DataSource);

            if (resp.ReturnThisResponseToCaller == true) { return resp; }
            
            IWorkflowResponse r = ShowDialog.ShowErrorDialog(context,
                EmbeddedLocalization.GetTranslation("Your 'offer change in past' action is missing", context));

            return r;
        }

        /// <summary>
        /// Each attribute has its tags replaced against DataSource in the order the initializer
        /// lists them. All conversions happen before the request is sent.
        /// </summary>
        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            UpdatePlanningOfferCommandV1Dto command = new UpdatePlanningOfferCommandV1Dto
            {
                Id = WorkflowEngine.ReplaceTagsInternal(context, Id, DataSource),
                StartUtcDateTime = WorkflowEngine.ReplaceTagsInternal(context, DateDebutUtc, DataSource).ToDateTime(context),
                EndUtcDateTime = WorkflowEngine.ReplaceTagsInternal(context, DateFinUtc, DataSource).ToDateTime(context),
                IsClosed = FlowBoolean.FromString(WorkflowEngine.ReplaceTagsInternal(context, Fermer, DataSource)),
                AvailableServiceCapacity = (decimal)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(context, Quantite, DataSource)
            };
            // The send uses the command's runtime type and the EcranAttente flag. The typed
            // PlanningOfferV1Dto result is ignored on success.
            WorkflowResponse<PlanningOfferV1Dto> response = DispatchApiRoutes.Send<PlanningOfferV1Dto>(RequestApiDestinationEnum.DispatchUser, command, command.GetType(), EcranAttente, context);
            // On success a fresh response without data is returned. On failure the raw response
            // goes to HandleErrorWorflows.
            return response.Succeeded ? new WorkflowResponse { Succeeded = true } : HandleErrorWorflows(response, context);
        }
    }
}
