/*
 * Request payload listing transport ids together with an AgencyCode instead of a numeric target;
 * the list is stored by reference, so later edits to it show here, and duplicates or null are not
 * rejected.
 */
using TorreRix.Engine.Core.API;
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class AddTransportsToLinehaulWaitingListRequest : RequestTypeBase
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

        string agencyCode;
        public string AgencyCode
        {
            get
            {
                return agencyCode;
            }
            set
            {
                agencyCode = value;
            }
        }
    }
}
