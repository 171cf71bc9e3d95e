/*
 * Wraps a planning offer reservation for the view layer. The constructor, or ConvertToViewModel,
 * copies the reservation's id, offer id and status from the DTO, and maps the DTO status onto the
 * engine's own enum. The offer's start, end and full view model are not stored. Each read resolves
 * the linked offer again through a freshly created workflow context, and FilterLinkedOffer matches
 * offers by comparing their Id with OfferId.
 */
using System;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchOrderer.Appointments.PlanningOfferReservations;
using TorreRix.Engine.API.DispatchOrderer.Appointments.PlanningOffers;
using TorreRix.Engine.Enums;
using TorreRix.Engine.Enums.Controls;
using Newtonsoft.Json;

namespace TorreRix.Engine.ViewModels.DispatchOrderer
{
    /// <summary>
    /// Representation of an appointment reservation
    /// </summary>
    [XmlInclude(typeof(SourcePlanningEnum))]
    public sealed partial class PlanningRendezVousReservationViewModel : ViewModelBase, IViewModelConverter<PlanningRendezVousReservationViewModel>
    {
        #region Properties

        private int? idOt;
        [JsonIgnore]
        [XmlIgnore]
        private PlanningOfferV1Dto offerCache;
        private string id;
        private string offerId;
        private PlanningOfferReservationStatusEnum status;

        #endregion
        #region Constructors

        public PlanningRendezVousReservationViewModel()
        {
        }

        /// <summary>
        /// Reserved and PreReserved are the only DTO statuses accepted, so a new DTO status needs a
        /// new arm here. Any other value throws NotSupportedException carrying the status name. A
        /// null reservation fails with NullReferenceException on its first read.
        /// </summary>
        public PlanningRendezVousReservationViewModel(PlanningOfferReservationV1Dto reservation, WorkflowContext workflowContext) : this()
        {
            workflowContext.DoNothing();
            Id = reservation.Id;
            OfferId = reservation.PlanningOfferId;
            Status = reservation.Status switch
            {
                PlanningOfferReservationStatusV1Dto.Reserved => PlanningOfferReservationStatusEnum.Reserved,
                PlanningOfferReservationStatusV1Dto.PreReserved => PlanningOfferReservationStatusEnum.Prereserved,
                _ => throw new NotSupportedException(reservation.Status.ToString()),
            };
        }
        #endregion

        #region Methods

        /// <summary>
        /// The argument must be a PlanningOfferReservationV1Dto, since any other type throws
        /// InvalidCastException at the cast.
        /// </summary>
        public PlanningRendezVousReservationViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            return new((PlanningOfferReservationV1Dto)toConvert, workflowContext);
        }

        public int? NumericId
        {
            get => idOt;
            set => idOt = value;
        }

        /// <summary>
        /// Null when no linked offer is found. Every read repeats the lookup, so read it once when
        /// using it in a loop.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        internal DateTime? StartUtcDateTime => GetLinkedPlanningOffer(CreateWorkflowContext())?.StartUtcDateTime;

        [XmlIgnore]
        [JsonIgnore]
        internal DateTime? EndUtcDateTime => GetLinkedPlanningOffer(CreateWorkflowContext())?.EndUtcDateTime;

        [XmlIgnore]
        [JsonIgnore]
        internal PlanningRendezVousOfferViewModel Offer
        {
            // Returns a new view model on each read, never a shared instance. When the lookup
            // finds nothing, the result is a placeholder carrying only OfferId, so callers get a
            // non-null object whose other values are unset.
            get
            {
                WorkflowContext workflowContext = CreateWorkflowContext();
                var result = GetLinkedPlanningOffer(workflowContext);
                if (result == default)
                {
                    return new()
                    {
                        Id = OfferId,
                    };
                }

                PlanningRendezVousOfferViewModel offerVm = new(result, workflowContext);
                SetViewModelFlags(workflowContext, offerVm, this);
                return offerVm;
            }
        }

        public string Id { get => id; set => id = value; }

        public string OfferId { get => offerId; set => offerId = value; }

        public PlanningOfferReservationStatusEnum Status { get => status; set => status = value; }
        #endregion

        #region Private methods

        private bool FilterLinkedOffer(PlanningOfferV1Dto item) => item.Id == OfferId;
        #endregion
    }
}
