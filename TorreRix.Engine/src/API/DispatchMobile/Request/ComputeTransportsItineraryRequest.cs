/*
 * Holds the itinerary computation options as three boolean flags.
 */
using TorreRix.Engine.Core.Types;
using TorreRix.Engine.Core.Types.DispatchMobile;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class ComputeTransportsItineraryRequest : RequestTypeBase
    {
        public bool StartFromCurrentPosition { get; set; }
        public bool IgnoreUngeolocatedAddresses { get; set; }
        public bool IgnorePlannedHours { get; set; }

        /// <summary>
        /// Starting from the current position and skipping ungeolocated addresses are on by
        /// default, while IgnorePlannedHours stays false unless set.
        /// </summary>
        public ComputeTransportsItineraryRequest()
        {
            StartFromCurrentPosition = true;
            IgnoreUngeolocatedAddresses = true;
        }
    }
}
