/*
 * Planning entity type with a single member, Customer, at 0.
 */
namespace TorreRix.Engine.API.DispatchUser.Appointments.PlanningEntity
{
    public enum EntityTypeV1Dto
    {
        Customer = 0
    }
}
