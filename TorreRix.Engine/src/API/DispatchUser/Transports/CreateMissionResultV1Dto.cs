/*
 * Result of creating a mission, carrying the new mission's integer id.
 */
namespace TorreRix.Engine.API.DispatchUser.Transports
{
    public class CreateMissionResultV1Dto : IDispatchApiDto
    {
        public int MissionId { get; set; }
    }
}
