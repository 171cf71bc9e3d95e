/*
 * Status codes for geography responses; each value equals its HTTP-style number, so a received
 * numeric status casts straight to the matching member.
 */
namespace TorreRix.Engine.API.DispatchMaps
{
    internal enum GeographyResponseStatus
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
        UnscheduledAddress = 422,
        InternalServerError = 500,
        NotImplemented = 501,
        ServiceUnavailable = 503
    }
}
