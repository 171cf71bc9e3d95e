/*
 * Selects circuit addresses by set code and agency code, with an address constraints flag that is
 * off by default.
 */
using TorreRix.Engine.Core.Types;
using TorreRix.Engine.Core.Types.DispatchMobile;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class GetCircuitAddressesRequest : RequestType
    {
        public string CircuitAddressesSetCode { get; set; }
        public string AgencyCode { get; set; }
        public bool LoadAddressConstraints { get; set; }
    }
}
