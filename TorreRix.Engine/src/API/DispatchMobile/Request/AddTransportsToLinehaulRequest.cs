/*
 * Request payload naming a linehaul by LinehaulId and the transports to add by id; TransportIds
 * keeps the list reference it is given and is null until set, and LinehaulId reads 0 until
 * assigned.
 */
using TorreRix.Engine.Core.API;
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class AddTransportsToLinehaulRequest : RequestTypeBase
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

        int linehaulId;
        public int LinehaulId
        {
            get
            {
                return linehaulId;
            }
            set
            {
                linehaulId = value;
            }
        }
    }
}
