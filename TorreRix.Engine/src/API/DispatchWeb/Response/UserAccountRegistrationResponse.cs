/*
 * Response returning customer and orderer codes as strings, plus inherited Errors and Status.
 */
namespace TorreRix.Engine.API.DispatchWeb.Response
{
    class UserAccountRegistrationResponse : ResponseType
    {
        public string CustomerCode { get; set; }
        public string OrdererCode { get; set; }
    }
}
