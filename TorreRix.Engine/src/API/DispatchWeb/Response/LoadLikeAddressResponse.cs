/*
 * Response returning a list of Address items, plus inherited Errors and Status.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchWeb.Response
{
    class LoadLikeAddressResponse : ResponseType
    {
        public List<Address> AddressList { get; set; }
    }
}
