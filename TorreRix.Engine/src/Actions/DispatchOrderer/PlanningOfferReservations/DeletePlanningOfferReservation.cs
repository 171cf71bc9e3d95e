/*
 * Deletes a planning-offer reservation through the dispatch-orderer API with the DELETE verb.
 * RunCore resolves tags in IdReservation once and sends a DTO that carries only that id. On
 * failure, HandleRestClientErrorResponse handles the first error item. A not-found code is logged
 * at info level and reported through DeletionImpossible; any other code is logged as an error and
 * its description shown to the user.
 */
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchOrderer.Appointments.PlanningOfferReservations;
using TorreRix.Engine.Enums;
using TorreRix.Engine.ViewModels.DispatchOrderer;

namespace TorreRix.Engine.Actions.DispatchOrderer.PlanningOfferReservations
{
    [XmlRoot("DeletePlanningOfferReservation", Namespace = "", IsNullable = false)]
    public sealed partial class DeletePlanningOfferReservation : ProcessAction, IWaitScreenAction
    {
        /// <summary>
        /// May hold workflow tags, which are replaced before the request is sent.
        /// </summary>
        [XmlAttribute]
        public string IdReservation { get; set; }
        [XmlAttribute]
        [DefaultValue(false)]
        public bool EcranAttente { get; set; }

        private IWorkflowResponse HandleRestClientErrorResponse(IWorkflowResponse result, string idReservation, WorkflowContext context)
        {
            if (result.ApiResponse.IsNullOrWhiteSpace()) return result;

            var errorsMessages = SerializationHelpers.ParseItems(result.ApiResponse, context);
            foreach (var errorMessage in errorsMessages)
            {
                // Unlike other codes, not-found is logged as information rather than as an error
                // and has no recovery action, but the user still gets a dialog.
                if (errorMessage.Code == RestClientExceptionsTools.DeletePlanningOfferReservationNotFoundException)
                {
                    var message = string.Format(CultureInfo.InvariantCulture, "Réservation [{0}] introuvable", idReservation);
                    LoggingTools.LogInfo(message, context);
                    return this.DeletionImpossible(idReservation, context);
                }

                // Logger et afficher le message d'erreur à l'utilisateur
                LoggingTools.LogError(string.Format(CultureInfo.InvariantCulture, "Erreur de l'API :\r\n{0}", errorMessage.Code), true, context);
                return ShowDialog.ShowErrorDialog(context, errorMessage.Description);
            }

            return result;
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The resolved id is kept so the request and every error message use the same value
            // rather than the tag template.
            string idReservation = WorkflowEngine.ReplaceTagsInternal(context, this.IdReservation, this.DataSource);
            PlanningOfferReservationV1Dto reservation = new PlanningOfferReservationV1Dto { Id = idReservation };
            WorkflowResponse<object> response = DispatchApiRoutes.Send<object>(RequestApiDestinationEnum.DispatchOrderer, reservation, reservation.GetType(), this.EcranAttente, context, HttpRequestParameter.DeleteHttpVerb);
            return response.Succeeded ? new WorkflowResponse { Succeeded = true } : this.HandleRestClientErrorResponse(response, idReservation, context);
        }

        /// <summary>
        /// The reservation is no longer there to delete: the user is told so.
        /// </summary>
        private IWorkflowResponse DeletionImpossible(string idReservation, WorkflowContext context)
        {
            // The translated template must keep its {0} placeholder for the id to appear; with id
            // R42 and the English text the message reads The reservation R42 cannot be deleted.,
            // and a translation without the placeholder silently leaves the id out.
            return ShowDialog.ShowErrorDialog(context, string.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("The reservation {0} cannot be deleted.", context), idReservation));
        }
    }
}
