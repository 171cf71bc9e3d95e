/*
 * Response returning a list of Address items, with Errors and Status from ResponseType.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchWeb.Response
{
    class GetGroupeOrdresReguliersAdressesResponse : ResponseType
    {
        public List<Address> Addresses { get; set; }
    }
}
