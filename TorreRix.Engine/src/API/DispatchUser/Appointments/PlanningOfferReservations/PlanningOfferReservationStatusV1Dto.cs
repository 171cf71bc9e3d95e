/*
 * Byte-backed reservation status: 0 Prereserved, 1 Reserved.
 */
namespace TorreRix.Engine.API.DispatchUser.Appointments.PlanningOfferReservations
{
    public enum PlanningOfferReservationStatusV1Dto : byte
    {
        Prereserved = 0,
        Reserved = 1
    }
}
