/*
 * Links an entity id to a planning id, with an IsMain flag and the entity's type.
 */
namespace TorreRix.Engine.API.DispatchUser.Appointments.PlanningEntity
{
    public class PlanningEntityV1Dto : IDispatchApiDto
    {
        public string EntityId { get; set; }
        public string PlanningId { get; set; }
        public bool IsMain { get; set; }
        public EntityTypeV1Dto EntityType { get; set; }
    }
}
