/*
 * Reserves a planning offer through the dispatch-orderer API. RunCore sends a command built from
 * IdOffre and Status and maps a success to a plain successful response. A failure goes to
 * HandleRestClientErrorResponse, which reads the API's error items. For an unavailable reservation
 * it runs ActionReservationNonDisponible; for any other error it shows the error's description to
 * the user.
 */
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Enums;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchOrderer.Appointments.PlanningOfferReservations;
using TorreRix.Engine.ViewModels.DispatchOrderer;

namespace TorreRix.Engine.Actions.DispatchOrderer.PlanningOfferReservations
{
    [XmlInclude(typeof(PlanningOfferReservationStatusEnum))]
    [XmlRoot("CreatePlanningOfferReservation", Namespace = "", IsNullable = false)]
    public sealed class CreatePlanningOfferReservation : ProcessAction, IWaitScreenAction
    {
        [XmlAttribute]
        public string ActionReservationNonDisponible { get; set; }
        /// <summary>
        /// Starts as NotSet from the constructor; only Reserved sends a Reserved status, and any
        /// other value is sent as PreReserved.
        /// </summary>
        [XmlAttribute]
        public PlanningOfferReservationStatusEnum Status { get; set; }
        [XmlAttribute]
        public string IdOffre { get; set; }
        [XmlAttribute]
        [DefaultValue(false)]
        public bool EcranAttente { get; set; }

        public CreatePlanningOfferReservation()
        {
            // Valeur par défaut
            this.Status = PlanningOfferReservationStatusEnum.NotSet;
        }

        private IWorkflowResponse HandleRestClientErrorResponse(IWorkflowResponse result, WorkflowContext context)
        {
            // With no API body there are no error items to read, so the failed response is
            // returned as is.
            if (result.ApiResponse.IsNullOrWhiteSpace()) return result;

            var errorsMessages = SerializationHelpers.ParseItems(result.ApiResponse, context);
            // Only the first item is acted on, since each branch returns. For items A then
            // ReservationNotAvailable, A's description is shown and the recovery action never
            // runs. An empty list falls through and returns the original failure.
            foreach (var errorMessage in errorsMessages)
            {
                if (errorMessage.Code == RestClientExceptionsTools.ReservationNotAvailableException)
                {
                    return this.ReservationNonDisponible(context);
                }

                // Logger et afficher le message d'erreur à l'utilisateur
                LoggingTools.LogError(string.Format(CultureInfo.InvariantCulture, "Erreur de l'API :\r\n{0}", errorMessage.Code), true, context);
                return ShowDialog.ShowErrorDialog(context, errorMessage.Description);
            }

            return result;
        }

        private IWorkflowResponse ReservationNonDisponible(WorkflowContext context)
        {
            if (!string.IsNullOrWhiteSpace(this.ActionReservationNonDisponible))
            {
                // Exécution de l'action de reprise.
                var result = WorkflowEngine.Exec(this.ActionReservationNonDisponible, context, this.DataSource);
                // A recovery response that does not ask to be returned to the caller is dropped,
                // and the error dialog below is shown after it.
                if (result.ReturnThisResponseToCaller) return result;
            }

            // Si pas d'action de reprise, on retourne un popup d'erreur.
            return ShowDialog.ShowErrorDialog(context, "La réservation n'est plus disponible.");
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The offer (IdOffre, tags replaced) is reserved with the status asked (pre-reserved unless
            // Reserved); an offer no longer available goes to ActionReservationNonDisponible.
            CreatePlanningOfferReservationCommandV1Dto command = new CreatePlanningOfferReservationCommandV1Dto
            {
                PlanningOfferId = WorkflowEngine.ReplaceTagsInternal(context, this.IdOffre, this.DataSource),
                Status = this.Status == PlanningOfferReservationStatusEnum.Reserved ? PlanningOfferReservationStatusV1Dto.Reserved : PlanningOfferReservationStatusV1Dto.PreReserved
            };
            WorkflowResponse<PlanningOfferReservationV1Dto> response = DispatchApiRoutes.Send<PlanningOfferReservationV1Dto>(RequestApiDestinationEnum.DispatchOrderer, command, command.GetType(), this.EcranAttente, context);
            // The reservation data in the response is not passed on; a success yields a fresh
            // response with only Succeeded set.
            return response.Succeeded ? new WorkflowResponse { Succeeded = true } : this.HandleRestClientErrorResponse(response, context);
        }
    }
}
