/*
 * Creates a planning for customer entities through the DispatchUser API, using attributes whose
 * tags are replaced at run time. On success it can place the returned planning in the current
 * screen history as its only view model, so that later steps read the new planning from there. On
 * failure, HandleErrorWorflows handles only the first error code in the API response. Code 1192
 * runs the workflow named by ActionDateInvalides, and any other code is logged and its message
 * shown.
 */
using System.Dynamic;
using System.Globalization;
using System.Linq;
using TorreRix.Engine.API.DispatchUser.Appointments.Plannings;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchUser.Appointments.PlanningEntity;


namespace TorreRix.Engine.Actions.DispatchUser.Plannings
{
    [System.Xml.Serialization.XmlRootAttribute("CreatePlanning", Namespace = "", IsNullable = false)]
    public sealed class CreatePlanning : ProcessAction, IWaitScreenAction
    {
        /// <summary>
        /// Workflow run on error 1192. If it is blank, or the workflow does not return to the
        /// caller, a translated configuration error is shown.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ActionDateInvalides { get; set; }

        /// <summary>
        /// Becomes PrimaryPlanningEntityIds. SecondaryPlanningEntityIds is always sent empty, and
        /// EntityType is always Customer.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IdsClientsAssocies { get; set; }

        /// <summary>
        /// Parsed by ParsingTools.ParseInt32 after tag replacement and sent as
        /// PublishedWeeksNumber.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NombreDeSemainePublie { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DateDebutUtc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DateFinUtc { get; set; }

        /// <summary>
        /// Label after tag replacement. CultureCode is taken from the current language rather than
        /// from an attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Libelle { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool EcranAttente { get; set; }

        /// <summary>
        /// When true, the created planning replaces the screen history's view models after a
        /// successful send.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool RemplirLeContexteAvecLeNouveauPlanning { get; set; }

        /// <summary>
        /// Only the first parsed error is handled, because every switch branch returns. A blank
        /// ApiResponse, or one with no parsed errors, is returned unchanged.
        /// </summary>
        private IWorkflowResponse HandleErrorWorflows(IWorkflowResponse response, WorkflowContext context)
        {
            if (response.ApiResponse.IsNullOrWhiteSpace()) { return response; }
            //create error messages from ApiResponse
            IWorkflowResponse response1 = null;
            foreach (SerializationHelpers.ProblemError error in SerializationHelpers.ParseItems(response.ApiResponse, context))
            {
                switch (error.Code)
                {
                    //CreationPlanningError_PlanningDateIsInValid
                    case "1192":
                        response1 = HandleDatesPlanningAreInValideActionWorkflow(context);
                        return response1;

                    default:
                        LoggingTools.LogError(string.Format(CultureInfo.InvariantCulture, "Error : {0}", error.Code), true, context);
                        return ShowDialog.ShowErrorDialog(context, error.Message);
                }                
            }
            return response;
        }

        /// <summary>
        /// Unlike the UpdatePlanningOffer handlers, a blank attribute and a workflow that does not
        /// hand back its response both end at the same single dialog.
        /// </summary>
        private IWorkflowResponse HandleDatesPlanningAreInValideActionWorkflow(WorkflowContext context)
        {
            // Check if action is configured
            if (!ActionDateInvalides.IsNullOrWhiteSpace())
            {
                IWorkflowResponse resp = WorkflowEngine.Exec(ActionDateInvalides, context, DataSource);
                if (resp.ReturnThisResponseToCaller == true) { return resp; }
            }

            return ShowDialog.ShowErrorDialog(context,
                EmbeddedLocalization.GetTranslation("'The start and end date range is invalid.' is missing. Config action is needed.", context));
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The planning of the associated customers (ids separated by ¤, tags replaced) is created on
            // DispatchUser; a refusal goes to its handler (HandleErrorWorflows).
            CreatePlanningCommandV1Dto command = new CreatePlanningCommandV1Dto
            {
                PrimaryPlanningEntityIds = WorkflowEngine.ReplaceTagsInternal(context, IdsClientsAssocies, DataSource).SplitStrings('¤', true, true),
                SecondaryPlanningEntityIds = new List<string>(),
                EntityType = EntityTypeV1Dto.Customer,
                PublishedWeeksNumber = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, NombreDeSemainePublie, DataSource), true, context),
                StartUtcDateAvailability = WorkflowEngine.ReplaceTagsInternal(context, DateDebutUtc, DataSource).ToDateTime(context),
                EndUtcDateAvailability = WorkflowEngine.ReplaceTagsInternal(context, DateFinUtc, DataSource).ToDateTime(context),
                Label = WorkflowEngine.ReplaceTagsInternal(context, Libelle, DataSource),
                CultureCode = EmbeddedLocalization.GetCurrentLanguage(context)
            };
            // Sent with the command's runtime type and the EcranAttente wait-screen flag. The
            // typed result feeds the context step below.
            WorkflowResponse<PlanningV1Dto> response = DispatchApiRoutes.Send<PlanningV1Dto>(RequestApiDestinationEnum.DispatchUser, command, command.GetType(), EcranAttente, context);
            if (!response.Succeeded)
            {
                return HandleErrorWorflows(response, context);
            }

            // The new planning becomes the iterator's item when asked.
            if (RemplirLeContexteAvecLeNouveauPlanning && context.GetScreenHistory() != null)
            {
                // The whole list is replaced by a one-item list, so any earlier view models are
                // dropped. The step is skipped without error when there is no screen history.
                context.GetScreenHistory().ViewModels = new List<object> { response.Data };
            }

            // The response does not carry the new planning. It is only reachable through the
            // screen history when RemplirLeContexteAvecLeNouveauPlanning is set.
            return new WorkflowResponse { Succeeded = true };
        }
    }
}
