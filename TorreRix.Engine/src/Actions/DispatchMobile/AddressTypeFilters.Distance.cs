using System.Collections.Generic;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMaps.Response;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.Mutualized;

internal static partial class AddressTypeFilters
{
    /// <summary>
    /// The route's total distance (meters) and duration (seconds) from source to destination, as
    /// the map server computes the itinerary now.
    /// </summary>
    internal static WorkflowResponse<DistanceAndDurationViewModel> GetDistanceAndDuration(MutualizedAddressViewModel source, MutualizedAddressViewModel destination, CartographySourceEnum cartography, WorkflowContext context)
    {
        WorkflowResponse<ItineraryDetailedInformationsResponse> itinerary = RequestGetItineraryDetailedInformations(new List<MutualizedAddressViewModel> { source, destination }, false, false, context);
        if (!itinerary.Succeeded)
            return new WorkflowResponse<DistanceAndDurationViewModel>(itinerary) { Succeeded = false };
        return new WorkflowResponse<DistanceAndDurationViewModel>
        {
            Succeeded = true,
            Data = new DistanceAndDurationViewModel
            {
                DistanceInMeters = itinerary.Data.TotalDistance,
                DurationInSeconds = itinerary.Data.TotalDuration,
                ComputationDateUtc = System.DateTime.UtcNow
            }
        };
    }
}
