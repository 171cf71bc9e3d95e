using TorreRix.Engine.API.DispatchUser.Appointments.PlanningOffers;
using TorreRix.Engine.Core;

namespace TorreRix.Engine.ViewModels.DispatchUser
{
    public sealed partial class PlanningRendezVousOfferViewModel
    {
        /// <summary>
        /// Copies the offer and builds one reservation view model per reservation of the offer.
        /// </summary>
        internal PlanningRendezVousOfferViewModel(PlanningOfferV1Dto offer, WorkflowContext workflowContext) : this()
        {
            Id = offer.Id;
            IsClosed = offer.IsClosed;
            StartUtcDateTime = offer.StartUtcDateTime;
            EndUtcDateTime = offer.EndUtcDateTime;
            PlanningId = offer.PlanningId;
            AvailableServiceCapacity = (FlowNumeric)offer.AvailableServiceCapacity;
            if (offer.PlanningOfferReservations != null)
                foreach (var reservation in offer.PlanningOfferReservations)
                    Reservations.Add(new PlanningRendezVousReservationViewModel(reservation, workflowContext));
            SetViewModelsFlags(workflowContext, Reservations, this);
        }
    }
}
