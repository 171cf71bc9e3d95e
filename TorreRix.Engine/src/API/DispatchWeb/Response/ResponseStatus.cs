namespace TorreRix.Engine.API.DispatchWeb.Response
{
  /// <summary>
  /// Response codes numbered like HTTP status codes, so an integer code casts straight to its
  /// member; 420 and 421 get names local to this API.
  /// </summary>
  internal enum ResponseStatus
  {
    OK = 200,
    Created = 201,
    Accepted = 202,
    NoContent = 204,
    NotModified = 304,
    BadRequest = 400,
    Unauthorized = 401,
    MethodNotAllowed = 405,
    RequestTimeout = 408,
    NoEquivalence = 420,
    NOK = 421,
    InternalServerError = 500,
    NotImplemented = 501,
    ServiceUnavailable = 503,
  }
}
