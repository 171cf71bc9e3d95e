/*
 * Links an existing planning-offer reservation to a transport through the dispatch-orderer API.
 * RunCore resolves tags in IdOt and IdReservation, parses the transport id as an Int32 and sends
 * the command. On failure, HandleRestClientErrorResponse acts on the first error item. The
 * already-associated code goes to ActionOffreDejaAssociee, and any other code is logged as an
 * error and shown in a dialog.
 */
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchOrderer.Appointments.PlanningOfferReservations;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using System.Collections.Generic;
using TorreRix.Engine.Enums;
using TorreRix.Engine.ViewModels.DispatchOrderer;

namespace TorreRix.Engine.Actions.DispatchOrderer.PlanningOfferReservations
{
    [XmlRoot("CreateTransportPlanningOfferReservation", Namespace = "", IsNullable = false)]
    public sealed class CreateTransportPlanningOfferReservation : ProcessAction, IWaitScreenAction
    {
        [XmlAttribute]
        public string ActionOffreDejaAssociee { get; set; }
        [XmlAttribute]
        public string IdOt { get; set; }

        [XmlAttribute]
        public string IdReservation { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool EcranAttente { get; set; }

        private IWorkflowResponse HandleRestClientErrorResponse(IWorkflowResponse result, WorkflowContext context)
        {
            // A failure with no API body is returned unchanged.
            if (result.ApiResponse.IsNullOrWhiteSpace()) return result;

            var errorsMessages = SerializationHelpers.ParseItems(result.ApiResponse, context);
            // Each branch returns, so only the first error item is handled; an empty list returns
            // the original failed response.
            foreach (var errorMessage in errorsMessages)
            {
                if (errorMessage.Code == RestClientExceptionsTools.CreateTransportPlanningOfferReservationException)
                {
                    return this.OffreDejaAssociee(context);
                }

                // Logger et afficher le message d'erreur à l'utilisateur
                LoggingTools.LogError(string.Format(CultureInfo.InvariantCulture, "Erreur de l'API :\r\n{0}", errorMessage.Code), true, context);
                return ShowDialog.ShowErrorDialog(context, errorMessage.Description);
            }

            return result;
        }

        private IWorkflowResponse OffreDejaAssociee(WorkflowContext context)
        {
            if (!this.ActionOffreDejaAssociee.IsNullOrWhiteSpace())
            {
                // Exécution de l'action de reprise.
                var result = WorkflowEngine.Exec(this.ActionOffreDejaAssociee, context, this.DataSource);
                // If the recovery action does not set ReturnThisResponseToCaller, its response is
                // discarded and the already-associated dialog is still shown.
                if (result.ReturnThisResponseToCaller) return result;
            }

            // Si pas d'action de reprise, on retourne un popup d'erreur.
            return ShowDialog.ShowErrorDialog(context, "Cette offre est déjà associée à un RDV OA pour cette OT.");
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The reservation (IdReservation) is tied to the transport (IdOt), tags replaced.
            CreateTransportPlanningOfferReservationCommandV1Dto command = new CreateTransportPlanningOfferReservationCommandV1Dto
            {
                TransportId = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, this.IdOt, this.DataSource), true, context),
                PlanningOfferReservationId = WorkflowEngine.ReplaceTagsInternal(context, this.IdReservation, this.DataSource)
            };
            // The response body is typed as object and never read; only Succeeded and, on failure,
            // ApiResponse are used.
            WorkflowResponse<object> response = DispatchApiRoutes.Send<object>(RequestApiDestinationEnum.DispatchOrderer, command, command.GetType(), this.EcranAttente, context);
            return response.Succeeded ? new WorkflowResponse { Succeeded = true } : this.HandleRestClientErrorResponse(response, context);
        }
    }
}
