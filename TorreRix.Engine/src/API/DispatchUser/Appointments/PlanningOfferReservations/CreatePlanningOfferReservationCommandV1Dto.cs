/*
 * Carries the status and planning offer id used to create a planning offer reservation.
 */
namespace TorreRix.Engine.API.DispatchUser.Appointments.PlanningOfferReservations
{
    public class CreatePlanningOfferReservationCommandV1Dto : IDispatchApiDto
    {

        public PlanningOfferReservationStatusV1Dto Status { get; set; }

        public string PlanningOfferId { get; set; }
    }
}
