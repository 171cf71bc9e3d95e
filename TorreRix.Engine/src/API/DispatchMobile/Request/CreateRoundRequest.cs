/*
 * Gives a round a label, a flag for creating a transport, and a transport identifier list that is
 * null until assigned.
 */
using System.Collections.Generic;
using TorreRix.Engine.Core.Types;
using TorreRix.Engine.Core.Types.DispatchMobile;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class CreateRoundRequest : RequestTypeBase
    {
        public string Label { get; set; }
        public bool CreateTransport { get; set; }
        public List<int> TransportIds { get; set; }
    }
}
