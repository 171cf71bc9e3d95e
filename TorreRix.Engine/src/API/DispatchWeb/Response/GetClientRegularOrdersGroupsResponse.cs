/*
 * Response wrapping a list of RegularOrdersGroup items, with Errors and Status inherited from
 * ResponseType.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchWeb.Response
{
    class GetClientRegularOrdersGroupsResponse : ResponseType
    {
        public List<RegularOrdersGroup> RegularOrdersGroups { get; set; }
    }
}
