/*
 * Request naming one transport by its identifier and the list of deposits for it.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class SetTransportDepositRequest : RequestTypeBase
    {
        public int TransportId { get; set; }

        public List<Deposit> Deposits { get; set; }
    }
}
