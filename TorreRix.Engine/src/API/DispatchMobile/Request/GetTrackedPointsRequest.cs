/*
 * Carries three lists of ids: tracked points, missions and transports. Each list stays null until
 * it is set.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class GetTrackedPointsRequest : RequestTypeBase
    {
        public List<int> TrackedPointIds { get; set; }
        public List<int> MissionsIds { get; set; }
        public List<int> TransportsIds { get; set; }
    }
}
