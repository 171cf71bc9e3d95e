/*
 * Names a single availability to cancel by its string identifier.
 */
using TorreRix.Engine.Core.Types;
using TorreRix.Engine.Core.Types.DispatchMobile;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class CancelAvailabilityRequest : RequestTypeBase
    {
        public string AvailabilityId { get; set; }
    }
}
