/*
 * Response returning a list of Service items, plus inherited Errors and Status.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchWeb.Response
{
    class GetClientServiceResponse : ResponseType
    {
        public List<Service> ServiceList { get; set; }
    }
}
