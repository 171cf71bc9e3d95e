/*
 * Holds one reservation against a planning offer: its id, the offer id, the service capacity it
 * uses and whether it is prereserved or reserved. The DTO constructor copies these values and
 * translates the DTO status into the engine's own status enum. PlanningRendezVousOfferViewModel
 * sums UsedServiceCapacity by status to compute occupancy.
 */
using TorreRix.Engine.API.DispatchUser.Appointments.PlanningOfferReservations;
using TorreRix.Engine.Core;
using TorreRix.Engine.Enums;
using Newtonsoft.Json;
using System;
using TorreRix.Engine.Enums.Controls;
using System.Xml.Serialization;

namespace TorreRix.Engine.ViewModels.DispatchUser
{
    [XmlInclude(typeof(SourcePlanningEnum))]
    public sealed partial class PlanningRendezVousReservationViewModel : ViewModelBase, IViewModelConverter<PlanningRendezVousReservationViewModel>
    {
        private string _offerId;
        private string _id;
        private FlowNumeric _usedServiceCapacity;
        private PlanningOfferReservationStatusEnum _status;

        public PlanningRendezVousReservationViewModel()
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor, which does nothing, then fills every property
        /// from the DTO.
        /// </summary>
        public PlanningRendezVousReservationViewModel(PlanningOfferReservationV1Dto reservation, WorkflowContext workflowContext) : this()
        {
            workflowContext.DoNothing();
            Id = reservation.Id;
            OfferId = reservation.PlanningOfferId;
            UsedServiceCapacity = (FlowNumeric)reservation.UsedServiceCapacity;

            // Only Prereserved and Reserved are mapped. Any other DTO status throws
            // NotSupportedException with the status name, so the offer's capacity totals only ever
            // see these two states from this path.
            switch (reservation.Status)
            {
                case PlanningOfferReservationStatusV1Dto.Prereserved:
                    Status = PlanningOfferReservationStatusEnum.Prereserved;
                    break;
                case PlanningOfferReservationStatusV1Dto.Reserved:
                    Status = PlanningOfferReservationStatusEnum.Reserved;
                    break;
                default:
                    throw new NotSupportedException(reservation.Status.ToString());
            }
        }

        public PlanningRendezVousReservationViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            return new PlanningRendezVousReservationViewModel((PlanningOfferReservationV1Dto)toConvert, workflowContext);
        }

        public string OfferId
        {
            get { return _offerId; }
            set { _offerId = value; }
        }

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public FlowNumeric UsedServiceCapacity
        {
            get { return _usedServiceCapacity; }
            set { _usedServiceCapacity = value; }
        }

        /// <summary>
        /// When the object is built with the parameterless constructor, this holds
        /// default(PlanningOfferReservationStatusEnum) until it is set.
        /// </summary>
        public PlanningOfferReservationStatusEnum Status
        {
            get { return _status; }
            set { _status = value; }
        }
    }
}
