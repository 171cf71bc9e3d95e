using TorreRix.Engine;
using System;

namespace TorreRix.Engine.API.DispatchWeb.Request
{
  // Do not remove internal class or the public member will be exposed to the API
  // because of the explicit interface implementation of RequestType (IRequestType in 2016 version)
  internal class AskForPasswordResetLinkRequest: RequestType
  {
    #region Public properties

    /// <summary>
    /// Type de connexion
    /// </summary>
    public LoginType LoginType { get; set; }

    #endregion
  }
}
