/*
 * Represents one planning offer: an optional UTC time window, a closed flag, an available service
 * capacity and the reservations made against it. The internal computed properties derive occupancy
 * from the Reservations list on every read. They are marked to be skipped by both the XML and JSON
 * serializers, so only the stored values are serialized. ConvertToViewModel casts an untyped
 * object to PlanningOfferV1Dto and passes it to the matching constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchUser.Appointments.PlanningOffers;
using TorreRix.Engine.Core;
using TorreRix.Engine.Enums;
using Newtonsoft.Json;

namespace TorreRix.Engine.ViewModels.DispatchUser
{
    public sealed partial class PlanningRendezVousOfferViewModel : ViewModelBase, IViewModelConverter<PlanningRendezVousOfferViewModel>
    {
        private string _id;
        private bool _isClosed;
        private DateTime? _startUtcDateTime;
        private DateTime? _endUtcDateTime;
        private string _planningId;
        private FlowNumeric _availableServiceCapacity;
        private List<PlanningRendezVousReservationViewModel> _reservations;

        public PlanningRendezVousOfferViewModel()
        {
            // Starts with an empty list so the capacity sums below return zero instead of failing.
            // If null is assigned through the setter, those sums throw.
            Reservations = new List<PlanningRendezVousReservationViewModel>();
        }

        public PlanningRendezVousOfferViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            return new PlanningRendezVousOfferViewModel((PlanningOfferV1Dto)toConvert, workflowContext);
        }

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [XmlIgnore]
        [JsonIgnore]
        internal bool IsActive
        {
            get
            {
                var now = DateTime.UtcNow;

                // A null bound leaves that side open. Both ends are inclusive, so at exactly
                // StartUtcDateTime or EndUtcDateTime the offer still counts as active. The bounds
                // are compared with DateTime.UtcNow, so they must hold UTC times.
                if (StartUtcDateTime != null && now < StartUtcDateTime)
                    return false;
                if (EndUtcDateTime != null && now > EndUtcDateTime)
                    return false;

                return true;
            }
        }

        public bool IsClosed
        {
            get { return _isClosed; }
            set { _isClosed = value; }
        }

        public DateTime? StartUtcDateTime
        {
            get { return _startUtcDateTime; }
            set { _startUtcDateTime = value; }
        }

        public DateTime? EndUtcDateTime
        {
            get { return _endUtcDateTime; }
            set { _endUtcDateTime = value; }
        }

        public string PlanningId
        {
            get { return _planningId; }
            set { _planningId = value; }
        }

        public FlowNumeric AvailableServiceCapacity
        {
            get { return _availableServiceCapacity; }
            set { _availableServiceCapacity = value; }
        }

        public List<PlanningRendezVousReservationViewModel> Reservations
        {
            get { return _reservations; }
            set { _reservations = value; }
        }

        [XmlIgnore]
        [JsonIgnore]
        internal bool IsFull
        {
            // True as soon as used capacity reaches available capacity, for example 3 used of 3
            // available. With zero available capacity and no reservations, the offer is already
            // full.
            get { return UsedServiceCapacity >= AvailableServiceCapacity; }
        }

        [XmlIgnore]
        [JsonIgnore]
        internal bool IsUsed
        {
            get { return UsedServiceCapacity > (FlowNumeric)0; }
        }

        [JsonIgnore]
        [XmlIgnore]
        internal FlowNumeric PrereservedUsedServiceCapacity
        {
            get
            {
                // Each reservation's capacity is cast to int before summing, so the total follows
                // that conversion. An empty list gives zero.
                return (FlowNumeric)Reservations
                    .Where(reservation => reservation.Status == PlanningOfferReservationStatusEnum.Prereserved)
                    .Sum(reservation => (int)reservation.UsedServiceCapacity);
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        internal FlowNumeric ReservedUsedServiceCapacity
        {
            get
            {
                return (FlowNumeric)Reservations
                    .Where(reservation => reservation.Status == PlanningOfferReservationStatusEnum.Reserved)
                    .Sum(reservation => (int)reservation.UsedServiceCapacity);
            }
        }

        [JsonIgnore]
        [XmlIgnore]
        internal FlowNumeric UsedServiceCapacity
        {
            // Counts every reservation whatever its status, so when all entries are Prereserved or
            // Reserved it equals the sum of the two properties above.
            get { return (FlowNumeric)Reservations.Sum(reservation => (int)reservation.UsedServiceCapacity); }
        }

        /// <summary>
        /// Available less used: an overbooked slot reports a negative value (5 available and 7
        /// used gives -2).
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal FlowNumeric RemainingServiceCapacity
        {
            get { return (FlowNumeric)(int)(AvailableServiceCapacity - UsedServiceCapacity); }
        }
    }
}
