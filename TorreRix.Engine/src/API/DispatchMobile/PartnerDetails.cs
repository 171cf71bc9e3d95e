/*
 * Carries a single partner mission id, which stays at the int default of 0 when unset.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public class PartnerDetails
    {
        public int PartnerMissionId { get; set; }
    }
}
