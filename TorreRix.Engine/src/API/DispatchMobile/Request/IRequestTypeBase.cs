/*
 * Base contract for request types, each carrying a settable Credential.
 */
namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public interface IRequestTypeBase
    {
        Credential Credential { get; set; }
    }
}
