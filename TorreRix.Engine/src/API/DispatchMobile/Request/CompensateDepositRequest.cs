/*
 * Pairs two integer address identifiers with a package type string as the input of a deposit
 * compensation call.
 */
using TorreRix.Engine.Core.Types;
using TorreRix.Engine.Core.Types.DispatchMobile;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class CompensateDepositRequest : RequestTypeBase
    {
        public int AddressIdA { get; set; }
        public int AddressIdB { get; set; }
        public string PackageType { get; set; }
    }
}
