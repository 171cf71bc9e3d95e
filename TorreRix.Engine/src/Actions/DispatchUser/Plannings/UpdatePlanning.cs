/*
 * Sends an update of one planning to the DispatchUser API and turns a failed answer into a
 * workflow response. RunCore replaces tags in each XML attribute, builds the command and sends it.
 * On failure, ProcessActionResponse reads the error code and picks a handler. Each handler may
 * first run a workflow action named in an attribute. If no action is set, or the action does not
 * ask for its own response to be returned, the handler shows a localized error dialog.
 */
using TorreRix.Engine.Api.DispatchUser;
using TorreRix.Engine.API.DispatchUser.Appointments.Plannings;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Events;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Security;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchUser.Appointments.PlanningEntity;

namespace TorreRix.Engine.Actions.DispatchUser.Plannings
{
    /// <summary>
    /// DispatchUser_UpdatePlanning2
    /// </summary>
    [XmlRoot("UpdatePlanning", Namespace = "", IsNullable = false)]
    public sealed class UpdatePlanning : ProcessAction, IWaitScreenAction
    {
        #region Public properties

        /// <summary>
        /// action si les données sont invalides
        /// </summary>
        [XmlAttribute]
        public string ActionDateInvalides { get; set; }

        /// <summary>
        /// Identifiant du planning
        /// </summary>
        [XmlAttribute]
        public string Id { get; set; }

        /// <summary>
        /// Identifiants des clients associés
        /// </summary>
        [XmlAttribute]
        public string IdsClientsAssocies { get; set; }

        /// <summary>
        /// Numéro de semaine de publication
        /// </summary>
        [XmlAttribute]
        public string NombreDeSemainePublie { get; set; }

        /// <summary>
        /// Date de début du planning UTC
        /// </summary>
        [XmlAttribute]
        public string DateDebutUtc { get; set; }

        /// <summary>
        /// Date de fin du planning UTC
        /// </summary>
        [XmlAttribute]
        public string DateFinUtc { get; set; }

        /// <summary>
        /// Libellé du planning
        /// </summary>
        [XmlAttribute]
        public string Libelle { get; set; }

        /// <summary>
        /// Afficher l'écran d'attente pendant le traitement ?
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool EcranAttente { get; set; }

        /// <summary>
        /// ActionPlanningNonTrouvee
        /// </summary>
        [XmlAttribute]
        public string ActionPlanningNonTrouvee { get; set; }
        #endregion Public properties

        #region Methods

        /// <summary>
        /// Processes the API response of the action.
        /// </summary>
        /// <param name="response">The response</param>
        /// <param name="context">The context.</param>
        /// <returns>IWorkflowResponse.</returns>
        private IWorkflowResponse ProcessActionResponse(IWorkflowResponse response, WorkflowContext context)
        {
            // A failed response with an empty API body has no error code to read, so it goes back
            // to the caller unchanged.
            if (response.ApiResponse.IsNullOrWhiteSpace())
            {
                return response;
            }

            // Every branch of the switch returns, so only the first parsed error is ever looked
            // at.
            SerializationHelpers.ProblemError error = default;

            // If ParseItems yields nothing, the loop is skipped and the failed response is
            // returned as is.
            foreach (var errorMsg in SerializationHelpers.ParseItems(response.ApiResponse, context))
            {
                error = errorMsg;
                var codeMessage = error.GetErrorCode();

                switch (codeMessage)
                {
                    case "UNABLE_TO_FIND_THE_PLANNING":
                        return HandlePlanningNotFound(context);

                    case "INVALID_START_OR_END_DATE":
                        return HandleInvalidDate(context);

                    case "UNHANDLED_ERROR":
                        return HandleUnknownError(context);

                    // An unknown code is logged and the server's own error message is shown.
                    default:
                        // Log and show the returned error message
                        LoggingTools.LogError(string.Format(CultureInfo.InvariantCulture, "Pas d'action définie pour le message '{0}'. Affichage du message d'erreur.", error.GetErrorCode()), true, context);
                        return ShowDialog.ShowErrorDialog(context, error.GetErrorMessage());
                }
            }

            return response;
        }

        private IWorkflowResponse HandlePlanningNotFound(WorkflowContext context)
        {
            // With no fallback action configured, the localized not-found message is shown at
            // once.
            if (ActionPlanningNonTrouvee.IsNullOrWhiteSpace())
                return ShowDialog.ShowErrorDialog(context, EmbeddedLocalization.GetTranslation("UPDATE_PLANNING_PLANNING_NOT_FOUND_ERROR_MESSAGE", context));

            // The fallback action runs with this action's DataSource, so its tags resolve against
            // the same data.
            var response = WorkflowEngine.Exec(ActionPlanningNonTrouvee, context, DataSource);

            // The fallback's result is used only when it sets ReturnThisResponseToCaller.
            // Otherwise it is discarded and the same not-found dialog is shown as when no action
            // is set.
            if (!response.ReturnThisResponseToCaller)
            {
                var wr = ShowDialog.ShowErrorDialog(context, EmbeddedLocalization.GetTranslation("UPDATE_PLANNING_PLANNING_NOT_FOUND_ERROR_MESSAGE", context));
                return wr;
            }

            return response;
        }

        private IWorkflowResponse HandleInvalidDate(WorkflowContext context)
        {
            // Same pattern as HandlePlanningNotFound with the test reversed: the dialog is the
            // fallthrough whenever no action is set or the action does not claim its response.
            if (!ActionDateInvalides.IsNullOrWhiteSpace())
            {
                var response = WorkflowEngine.Exec(ActionDateInvalides, context, DataSource);

                if (response.ReturnThisResponseToCaller)
                {
                    return response;
                }
            }
            return ShowDialog.ShowErrorDialog(context, EmbeddedLocalization.GetTranslation("UPDATE_PLANNING_INVALID_DATES_ERROR_MESSAGE", context));
        }

        /// <summary>
        /// No attribute configures an action for this code, so only the generic localized dialog is
        /// shown.
        /// </summary>
        private IWorkflowResponse HandleUnknownError(WorkflowContext context)
        {
            return ShowDialog.ShowErrorDialog(context, EmbeddedLocalization.GetTranslation("UNKNOWN_ERROR_DISPATCH_MESSAGE", context));
        }

        #endregion Methods

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // Every attribute goes through ReplaceTagsInternal before it is parsed.
            // IdsClientsAssocies is split on '¤', so "A¤B" carries two primary entity ids. The
            // secondary list is always empty and EntityType is always Customer. The culture comes
            // from the current workflow language.
            UpdatePlanningCommandV1Dto command = new UpdatePlanningCommandV1Dto
            {
                Id = WorkflowEngine.ReplaceTagsInternal(context, Id, DataSource),
                PrimaryPlanningEntityIds = WorkflowEngine.ReplaceTagsInternal(context, IdsClientsAssocies, DataSource).SplitStrings('¤', true, true),
                SecondaryPlanningEntityIds = new List<string>(),
                EntityType = EntityTypeV1Dto.Customer,
                PublishedWeeksNumber = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, NombreDeSemainePublie, DataSource), true, context),
                StartUtcDateAvailability = WorkflowEngine.ReplaceTagsInternal(context, DateDebutUtc, DataSource).ToDateTime(context),
                EndUtcDateAvailability = WorkflowEngine.ReplaceTagsInternal(context, DateFinUtc, DataSource).ToDateTime(context),
                Label = WorkflowEngine.ReplaceTagsInternal(context, Libelle, DataSource),
                CultureCode = EmbeddedLocalization.GetCurrentLanguage(context)
            };
            // The command's runtime type is passed with the command, and EcranAttente decides
            // whether the wait screen is shown during the call.
            WorkflowResponse<PlanningV1Dto> response = DispatchApiRoutes.Send<PlanningV1Dto>(RequestApiDestinationEnum.DispatchUser, command, command.GetType(), EcranAttente, context);
            // On success the returned PlanningV1Dto is dropped and a bare successful response is
            // returned. Only failures reach the error mapping.
            return response.Succeeded ? new WorkflowResponse { Succeeded = true } : ProcessActionResponse(response, context);
        }
    }
}
