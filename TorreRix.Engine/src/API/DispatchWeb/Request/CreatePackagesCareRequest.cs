using TorreRix.Engine;
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchWeb.Request
{
  // Do not remove internal class or the public member will be exposed to the API
  // because of the explicit interface implementation of RequestType (IRequestType in 2016 version)
  internal class CreatePackagesCareRequest: RequestType
  {
    /// <summary>
    /// Not initialised here, so it stays null unless the request supplies it.
    /// </summary>
    public List<PackageCare> Packages { get; set; }
  }
}
