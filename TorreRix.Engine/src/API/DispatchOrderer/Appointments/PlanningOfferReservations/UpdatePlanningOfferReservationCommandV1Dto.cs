/*
 * Carries a status for an existing reservation named by its string id; status is the only other
 * value this request holds.
 */
using TorreRix.Engine.API.DispatchOrderer.Appointments.PlanningOfferReservations;
using Newtonsoft.Json;
using TorreRix.Engine.API.DispatchOrderer;

namespace TorreRix.Engine.API.DispatchOrderer.Appointments.PlanningOfferReservations
{
    public class UpdatePlanningOfferReservationCommandV1Dto : IOrdererApiDto
    {
        public string Id { get; set; }
        public PlanningOfferReservationStatusV1Dto Status { get; set; }
    }
}
