using TorreRix.Engine;

namespace TorreRix.Engine.API.DispatchWeb.Request
{
  // Do not remove internal class or the public member will be exposed to the API
  // because of the explicit interface implementation of RequestType (IRequestType in 2016 version)
  internal class ExistUserRequest: RequestType
  {
    #region Public properties

    public string UserToCheckCode { get; set; }

    /// <summary>
    /// Defaults to false when omitted, so only UserToCheckCode is sent unless the caller opts in.
    /// </summary>
    public bool AlsoCheckWebIdentifier { get; set; }

    #endregion
  }
}
