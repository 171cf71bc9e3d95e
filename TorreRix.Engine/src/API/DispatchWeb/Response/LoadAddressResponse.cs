/*
 * Response wrapping one Address, with Errors and Status inherited from ResponseType.
 */
namespace TorreRix.Engine.API.DispatchWeb.Response
{
    class LoadAddressResponse : ResponseType
    {
        public Address Address { get; set; }
    }
}
