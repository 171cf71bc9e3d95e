/*
 * Carries a transport, given by integer id, and a planning offer reservation, given by string id.
 * The two ids have different types and must not be swapped.
 */
using TorreRix.Engine.API.DispatchOrderer.Appointments.PlanningOfferReservations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using TorreRix.Engine.API.DispatchOrderer;

namespace TorreRix.Engine.API.DispatchOrderer.Appointments.PlanningOfferReservations
{
    public class CreateTransportPlanningOfferReservationCommandV1Dto : IOrdererApiDto
    {
        public int TransportId { get; set; }
        public string PlanningOfferReservationId { get; set; }
    }
}
