using TorreRix.Engine;

namespace TorreRix.Engine.API.DispatchWeb.Request
{
  // Do not remove internal class or the public member will be exposed to the API
  // because of the explicit interface implementation of RequestType (IRequestType in 2016 version)
  internal class CityRequest: RequestType
  {
    #region Public properties

    /// <summary>
    /// Prefixe des noms de ville demandes
    /// </summary>
    public string Prefix { get; set; }

    /// <summary>
    /// Transporteur associé à la demande
    /// </summary>
    public string Agency { get; set; }

    /// <summary>
    /// Code pays des villes demandees
    /// </summary>
    public string Country { get; set; }

    #endregion
  }
}
