/*
 * Asks for a reservation of a planning offer, naming the offer by its string id along with a
 * reservation status. It implements IOrdererApiDto, not IDispatchApiDto.
 */
using TorreRix.Engine.API.DispatchOrderer.Appointments.PlanningOfferReservations;
using Newtonsoft.Json;
using TorreRix.Engine.API.DispatchOrderer;

namespace TorreRix.Engine.API.DispatchOrderer.Appointments.PlanningOfferReservations
{
    public class CreatePlanningOfferReservationCommandV1Dto : IOrdererApiDto
    {
        public PlanningOfferReservationStatusV1Dto Status { get; set; }
        public string PlanningOfferId { get; set; }
    }
}
