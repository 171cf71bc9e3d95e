/*
 * Request payload pairing a RoundId with the ids of the transports to add; both are plain fields,
 * so TransportIds is null and RoundId 0 until set, and neither is checked.
 */
using TorreRix.Engine.Core.API;
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class AddTransportsToRoundRequest : RequestTypeBase
    {
        List<int> transportIds;
        public List<int> TransportIds
        {
            get
            {
                return transportIds;
            }
            set
            {
                transportIds = value;
            }
        }

        int roundId;
        public int RoundId
        {
            get
            {
                return roundId;
            }
            set
            {
                roundId = value;
            }
        }
    }
}
