/*
 * Response returning a list of ECommerceCredential items, with inherited Errors and Status.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchWeb.Response
{
    class GetECommerceCredentialsResponse : ResponseType
    {
        public List<ECommerceCredential> ValidCredentials { get; set; }
    }
}
