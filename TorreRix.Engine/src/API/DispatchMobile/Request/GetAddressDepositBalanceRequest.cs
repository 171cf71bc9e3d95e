/*
 * Lists the address identifiers whose deposit balances are requested; the list is null unless set.
 */
using System.Collections.Generic;
using TorreRix.Engine.Core.Types;
using TorreRix.Engine.Core.Types.DispatchMobile;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class GetAddressDepositBalanceRequest : RequestTypeBase
    {
        public List<int> AddressIds { get; set; }
    }
}
