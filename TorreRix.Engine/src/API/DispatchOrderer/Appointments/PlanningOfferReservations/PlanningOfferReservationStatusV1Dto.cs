/*
 * Byte-backed reservation status: 0 PreReserved, 1 Reserved.
 */
namespace TorreRix.Engine.API.DispatchOrderer.Appointments.PlanningOfferReservations
{
    public enum PlanningOfferReservationStatusV1Dto : byte
    {
        PreReserved = 0,
        Reserved = 1
    }
}
