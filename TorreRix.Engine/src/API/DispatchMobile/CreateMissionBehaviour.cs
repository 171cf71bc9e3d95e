/*
 * Couples a mission with a flag for assigning it to a driver.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public class CreateMissionBehaviour
    {
        public Mission Mission { get; set; }
        public bool AssignToDriver { get; set; }
    }
}
