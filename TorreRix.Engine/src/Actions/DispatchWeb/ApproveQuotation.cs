/*
 * Approves a quotation on DispatchWeb and turns any refusal into a dialog or a configured workflow
 * action. RunCore replaces tags in IdDevis, parses the result as an Int32, sends the request and
 * passes any returned data to ProcessActionResponse. That method maps QuotationApprovalErrorType
 * to one handler per error kind. Several kinds share Handle_default. Every handler works the same
 * way. With no action configured, it shows an error dialog. Otherwise it runs the action and shows
 * the same dialog unless the action sets ReturnThisResponseToCaller.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using TorreRix.Engine.Actions.DispatchWeb;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.API.DispatchWeb.Response;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchWeb.Request;
using TorreRix.Engine.ViewModels;

namespace TorreRix.Engine.Actions.DispatchWeb
{
    /// <summary>
    /// Dispatch Web - Accepter le présent devis
    /// </summary>
    [XmlRoot("ApproveQuotation", Namespace = "", IsNullable = false)]
    public sealed class ApproveQuotation : ProcessAction, IWaitScreenAction
    {
        #region Public properties

        /// <summary>
        /// Passed to the DispatchWeb request to decide whether the wait screen is shown during the
        /// call.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool EcranAttente { get; set; }

        /// <summary>
        /// Quotation identifier. Tags are replaced first, then the text is parsed as an Int32 for
        /// the request.
        /// </summary>
        [XmlAttribute]
        public string IdDevis { get; set; }

        /// <summary>
        /// Workflow action run when approval is refused with QuotationApprovalUnauthorized.
        /// </summary>
        [XmlAttribute]
        public string ActionErreurDonneurOrdreNonAutorise { get; set; }
        /// <summary>
        /// Workflow action run for PickupDateExpired.
        /// </summary>
        [XmlAttribute]
        public string ActionErreurDateEnlevementExpiree { get; set; }
        /// <summary>
        /// Workflow action run for DeliveryDateExpired.
        /// </summary>
        [XmlAttribute]
        public string ActionErreurDateLivraisonExpiree { get; set; }
        /// <summary>
        /// Workflow action run for ServiceIsNotAllowedForSelectedPickupDate.
        /// </summary>
        [XmlAttribute]
        public string ActionErreurPrestationNonAutoriseePourEnlevement { get; set; }
        /// <summary>
        /// Workflow action run for UnableToLoadQuotation.
        /// </summary>
        [XmlAttribute]
        public string ActionErreurChargementDevisImpossible { get; set; }
        /// <summary>
        /// Workflow action run for MissionApprovalIsImpossibleOnAnArchivedQuotation.
        /// </summary>
        [XmlAttribute]
        public string ActionErreurDevisArchive { get; set; }
        /// <summary>
        /// Workflow action run through Handle_default for UnexpectedError,
        /// ZeroPricedMissionEntryNotAllowed, DurationLessMissionEntryNotAllowed, BadLoginPassword,
        /// InternalErrorProcessingServiceFiles, MissingServiceFiles and UnableToSave.
        /// </summary>
        [XmlAttribute]
        public string ActionErreurInconnue { get; set; }


        #endregion Public properties

        #region Methods

        /// <summary>
        /// Expects response.Data to be non-null. RunCore checks this before calling.
        /// </summary>
        private IWorkflowResponse ProcessActionResponse(WorkflowResponse<ApproveQuotationResponse> response, WorkflowContext context)
        {
            if (response.Data.QuotationApprovalErrorType == QuotationApprovalError.None)
            {
                // Tout s'est bien passé
                return response;
            }
            // Each listed error kind returns its handler's response. Grouped cases share
            // Handle_default, so they share ActionErreurInconnue and the generic localized
            // message.
            switch (response.Data.QuotationApprovalErrorType)
            {
                case QuotationApprovalError.None: return response;
                case QuotationApprovalError.UnexpectedError:
                case QuotationApprovalError.ZeroPricedMissionEntryNotAllowed:
                case QuotationApprovalError.DurationLessMissionEntryNotAllowed:
                case QuotationApprovalError.BadLoginPassword:
                case QuotationApprovalError.InternalErrorProcessingServiceFiles:
                case QuotationApprovalError.MissingServiceFiles:
                    return Handle_default(context);
                case QuotationApprovalError.PickupDateExpired:
                    return Handle_PickupDateExpired(context);
                case QuotationApprovalError.DeliveryDateExpired:
                    return Handle_DeliveryDateExpired(context);
                case QuotationApprovalError.ServiceIsNotAllowedForSelectedPickupDate:
                    return Handle_ServiceIsNotAllowedForSelectedPickupDate(context);

                case QuotationApprovalError.UnableToSave:
                    return Handle_default(context);

                case QuotationApprovalError.UnableToLoadQuotation:
                    return Handle_UnableToLoadQuotation(context);

                case QuotationApprovalError.MissionApprovalIsImpossibleOnAnArchivedQuotation:
                    return Handle_MissionApprovalIsImpossibleOnAnArchivedQuotation(context);

                case QuotationApprovalError.QuotationApprovalUnauthorized:
                    return Handle_QuotationApprovalUnauthorized(context);
            }
            // An error value not named in the switch leaves the response unchanged, so no dialog
            // is shown for it.
            return response;
        }

        /// <summary>
        /// Handle_MissionApprovalIsImpossibleOnAnArchivedQuotation
        /// </summary>
        /// <param name="context">The <see cref="WorkflowContext" />.</param>
        /// <returns>The <see cref="IWorkflowResponse" />.</returns>
        private IWorkflowResponse Handle_MissionApprovalIsImpossibleOnAnArchivedQuotation(WorkflowContext context)
        {
            // This handler and the four after it use fixed French texts, while Handle_default and
            // Handle_QuotationApprovalUnauthorized use localization keys.
            if (ActionErreurDevisArchive.IsNullOrWhiteSpace())
            {
                return ShowDialog.ShowErrorDialog(context, "Impossible d'accepter un devis qui a été archivé.");
            }
            // The error action runs with this action's DataSource, so it sees the same tag values
            // as the approval request.
            var response = WorkflowEngine.Exec(ActionErreurDevisArchive, context, DataSource);

            // A result that does not set ReturnThisResponseToCaller is discarded, and the dialog
            // is shown as if no action were configured.
            if (!response.ReturnThisResponseToCaller)
            {
                var wr = ShowDialog.ShowErrorDialog(context, "Impossible d'accepter un devis qui a été archivé.");
                return wr;
            }

            return response;
        }

        /// <summary>
        /// Same pattern as the archived-quotation handler, driven by
        /// ActionErreurChargementDevisImpossible.
        /// </summary>
        private IWorkflowResponse Handle_UnableToLoadQuotation(WorkflowContext context)
        {
            if (ActionErreurChargementDevisImpossible.IsNullOrWhiteSpace())
            {
                return ShowDialog.ShowErrorDialog(context, "Impossible d'afficher ce devis.");
            }
            var response = WorkflowEngine.Exec(ActionErreurChargementDevisImpossible, context, DataSource);

            if (!response.ReturnThisResponseToCaller)
            {
                var wr = ShowDialog.ShowErrorDialog(context, "Impossible d'afficher ce devis.");
                return wr;
            }

            return response;
        }

        /// <summary>
        /// Same pattern, driven by ActionErreurPrestationNonAutoriseePourEnlevement.
        /// </summary>
        private IWorkflowResponse Handle_ServiceIsNotAllowedForSelectedPickupDate(WorkflowContext context)
        {
            if (ActionErreurPrestationNonAutoriseePourEnlevement.IsNullOrWhiteSpace())
            {
                return ShowDialog.ShowErrorDialog(context, "Prestation non disponible pour la date d'enlèvement choisie.");
            }
            var response = WorkflowEngine.Exec(ActionErreurPrestationNonAutoriseePourEnlevement, context, DataSource);

            if (!response.ReturnThisResponseToCaller)
            {
                var wr = ShowDialog.ShowErrorDialog(context, "Prestation non disponible pour la date d'enlèvement choisie.");
                return wr;
            }

            return response;
        }


        /// <summary>
        /// Handle_DeliveryDateExpired
        /// </summary>
        /// <param name="context">The <see cref="WorkflowContext" />.</param>
        /// <returns>The <see cref="IWorkflowResponse" />.</returns>
        private IWorkflowResponse Handle_DeliveryDateExpired(WorkflowContext context)
        {
            // Same pattern, driven by ActionErreurDateLivraisonExpiree.
            if (ActionErreurDateLivraisonExpiree.IsNullOrWhiteSpace())
            {
                return ShowDialog.ShowErrorDialog(context, "La date de livraison est dépassée. Vous ne pouvez pas accepter ce devis.");
            }
            var response = WorkflowEngine.Exec(ActionErreurDateLivraisonExpiree, context, DataSource);

            if (!response.ReturnThisResponseToCaller)
            {
                var wr = ShowDialog.ShowErrorDialog(context, "La date de livraison est dépassée. Vous ne pouvez pas accepter ce devis.");
                return wr;
            }

            return response;
        }

        /// <summary>
        /// Handle_PickupDateExpired
        /// </summary>
        /// <param name="context">The <see cref="WorkflowContext" />.</param>
        /// <returns>The <see cref="IWorkflowResponse" />.</returns>
        private IWorkflowResponse Handle_PickupDateExpired(WorkflowContext context)
        {
            // Same pattern, driven by ActionErreurDateEnlevementExpiree.
            if (ActionErreurDateEnlevementExpiree.IsNullOrWhiteSpace())
            {
                return ShowDialog.ShowErrorDialog(context, "La date d'enlèvement est dépassée. Vous ne pouvez pas accepter ce devis.");
            }
            var response = WorkflowEngine.Exec(ActionErreurDateEnlevementExpiree, context, DataSource);

            if (!response.ReturnThisResponseToCaller)
            {
                var wr = ShowDialog.ShowErrorDialog(context, "La date d'enlèvement est dépassée. Vous ne pouvez pas accepter ce devis.");
                return wr;
            }

            return response;
        }

        /// <summary>
        /// Handle_default
        /// </summary>
        /// <param name="context">The <see cref="WorkflowContext" />.</param>
        /// <returns>The <see cref="IWorkflowResponse" />.</returns>
        private IWorkflowResponse Handle_default(WorkflowContext context)
        {
            // Shared fallback for several error kinds. The message comes from the
            // UNKNOWN_ERROR_DISPATCH_MESSAGE translation key.
            if (ActionErreurInconnue.IsNullOrWhiteSpace())
            {

                return ShowDialog.ShowErrorDialog(context, EmbeddedLocalization.GetTranslation("UNKNOWN_ERROR_DISPATCH_MESSAGE", context));
            }

            var response = WorkflowEngine.Exec(ActionErreurInconnue, context, DataSource);

            if (!response.ReturnThisResponseToCaller)
            {
                var wr = ShowDialog.ShowErrorDialog(context, EmbeddedLocalization.GetTranslation("UNKNOWN_ERROR_DISPATCH_MESSAGE", context));
                return wr;
            }

            return response;
        }


        /// <summary>
        /// Handle_QuotationApprovalUnauthorized
        /// </summary>
        /// <param name="context">The <see cref="WorkflowContext" />.</param>
        /// <returns>The <see cref="IWorkflowResponse" />.</returns>
        private IWorkflowResponse Handle_QuotationApprovalUnauthorized(WorkflowContext context)
        {
            // The refusal message comes from the QUOTATION_APROVAL_UNAUTHORIZED_PROCESSING
            // translation key, both when no action is set and when the action does not claim its
            // response.
            if (ActionErreurDonneurOrdreNonAutorise.IsNullOrWhiteSpace())
            {
                return ShowDialog.ShowErrorDialog(context, EmbeddedLocalization.GetTranslation("QUOTATION_APROVAL_UNAUTHORIZED_PROCESSING", context));
            }

            var response = WorkflowEngine.Exec(ActionErreurDonneurOrdreNonAutorise, context, DataSource);

            if (!response.ReturnThisResponseToCaller)
            {
                var wr = ShowDialog.ShowErrorDialog(context, EmbeddedLocalization.GetTranslation("QUOTATION_APROVAL_UNAUTHORIZED_PROCESSING", context));
                return wr;
            }

            return response;
        }

        #endregion Methods

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The quotation (IdDevis, tags replaced) becomes a shipment on DispatchWeb; a refusal the
            // answer names goes to its handler (ProcessActionResponse).
            ApproveQuotationRequest request = new ApproveQuotationRequest { QuoteId = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, this.IdDevis, this.DataSource), true, context) };
            // The response type is given explicitly so that Data is read as an
            // ApproveQuotationResponse carrying the error type.
            WorkflowResponse<ApproveQuotationResponse> response = DispatchWebRequests.Send<ApproveQuotationResponse>(request, this.EcranAttente, context);
            // Without data there is no error type to examine, so the response is returned
            // untouched rather than passed to ProcessActionResponse.
            if (response.Data == null)
            {
                return response;
            }

            return this.ProcessActionResponse(response, context);
        }
    }
}
