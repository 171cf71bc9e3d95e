/*
 * Carries a single flag saying whether the call-for-tender feature is available.
 */
namespace TorreRix.Engine.API.DispatchUser.Individuals.Subcontractors.CallForTenders
{
    public class SubcontractorCallForTenderFeatureAvailabilityV1Dto : IDispatchApiDto
    {
        public bool FeatureIsAvailable { get; set; }
    }
}
