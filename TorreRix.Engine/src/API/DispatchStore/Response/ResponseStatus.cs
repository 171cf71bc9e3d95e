/*
 * Store response statuses using HTTP-style numbers; the same set as the geography statuses minus
 * UnscheduledAddress (422).
 */
namespace TorreRix.Engine.API.DispatchStore.Response
{
    internal enum ResponseStatus
    {
        OK = 200,
        Created = 201,
        Accepted = 202,
        BadRequest = 400,
        Unauthorized = 401,
        MethodNotAllowed = 405,
        RequestTimeout = 408,
        NoEquivalence = 420,
        NOK = 421,
        InternalServerError = 500,
        NotImplemented = 501,
        ServiceUnavailable = 503
    }
}
