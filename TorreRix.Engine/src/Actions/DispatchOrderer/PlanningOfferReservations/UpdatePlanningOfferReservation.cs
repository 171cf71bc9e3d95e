/*
 * Changes the status of one planning offer reservation through the DispatchOrderer API. RunCore
 * builds the update command from IdReservation and Status, sends it, and returns a plain success
 * response. The reservation sent back by the API is not passed on. A failure goes to
 * UpdatePlanningOfferReservation_Api_Operation, which logs the first error of the reply and shows
 * its message in a dialog.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;
using System.ComponentModel;
using TorreRix.Engine.Actions;
using static TorreRix.Engine.Core.Static;
using static TorreRix.Engine.Core.ExtensionMethods.StringExtensions;
using TorreRix.Engine.Enums;
using CoreStringExtensions = TorreRix.Engine.Core.ExtensionMethods.StringExtensions;
using System.Globalization;
using TorreRix.Engine.Controllers.API.DispatchOrderer;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Actions;
using TorreRix.Engine.Core.Events;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchOrderer.Appointments.PlanningOfferReservations;
using TorreRix.Engine.ViewModels.DispatchOrderer;

namespace TorreRix.Engine.Actions.DispatchOrderer.PlanningOfferReservations
{
    [XmlInclude(typeof(PlanningOfferReservationStatusEnum))]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public sealed class UpdatePlanningOfferReservation : ProcessAction, IWaitScreenAction
    {
        /// <summary>
        /// Status starts as NotSet, so a workflow that omits the attribute still yields a defined
        /// value. RunCore sends that value as PreReserved.
        /// </summary>
        public UpdatePlanningOfferReservation()
        {
            Status = PlanningOfferReservationStatusEnum.NotSet;
        }

        [XmlAttribute]
        public PlanningOfferReservationStatusEnum Status { get; set; }

        [XmlAttribute]
        /// <summary>
        /// Id de la réservation à mettre à jour
        /// </summary>
        public string IdReservation { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool EcranAttente { get; set; }

        /// <summary>
        /// A blank reply is returned as is. Otherwise only the first parsed error is logged by its
        /// code and shown by its message. If the parse yields no items, the original failure is
        /// returned.
        /// </summary>
        private IWorkflowResponse UpdatePlanningOfferReservation_Api_Operation(IWorkflowResponse wfResponse,
        WorkflowContext context)
        {
            if (((string)wfResponse.ApiResponse).IsNullOrWhiteSpace())
            {
                return wfResponse;
            }

            foreach (var err in SerializationHelpers.ParseItems(wfResponse.ApiResponse, context))
            {
                LoggingTools.LogError(string.Format(CultureInfo.InvariantCulture, "Erreur shadow: {0}", err.GetCode()), true, context);
                return ShowDialog.ShowErrorDialog(context, err.GetMessage());
            }

            return wfResponse;
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // Status maps to two values only: Reserved stays Reserved, and every other value,
            // NotSet included, is sent as PreReserved. IdReservation has its tags replaced against
            // DataSource and is sent as text, without parsing.
            UpdatePlanningOfferReservationCommandV1Dto command = new UpdatePlanningOfferReservationCommandV1Dto
            {
                Id = WorkflowEngine.ReplaceTagsInternal(context, this.IdReservation, this.DataSource),
                Status = this.Status == PlanningOfferReservationStatusEnum.Reserved ? PlanningOfferReservationStatusV1Dto.Reserved : PlanningOfferReservationStatusV1Dto.PreReserved
            };
            // The command's own runtime type is passed as the type argument here.
            WorkflowResponse<PlanningOfferReservationV1Dto> response = DispatchApiRoutes.Send<PlanningOfferReservationV1Dto>(RequestApiDestinationEnum.DispatchOrderer, command, command.GetType(), this.EcranAttente, context);
            // A success yields a new, empty successful response, so response.Data is dropped.
            return response.Succeeded ? new WorkflowResponse { Succeeded = true } : this.UpdatePlanningOfferReservation_Api_Operation(response, context);
        }
    }
}
