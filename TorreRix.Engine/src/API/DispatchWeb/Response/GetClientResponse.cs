/*
 * Response returning one Customer, plus the Errors and Status from ResponseType.
 */
namespace TorreRix.Engine.API.DispatchWeb.Response
{
    class GetClientResponse : ResponseType
    {
        public Customer Customer { get; set; }
    }
}
