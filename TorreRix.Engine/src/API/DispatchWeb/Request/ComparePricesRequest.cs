using TorreRix.Engine;

namespace TorreRix.Engine.API.DispatchWeb.Request
{
  // Do not remove internal class or the public member will be exposed to the API
  // because of the explicit interface implementation of RequestType (IRequestType in 2016 version)
  internal class ComparePricesRequest: RequestType
  {
    #region Public properties

    /// <summary>
    /// Shipment to compare; the three flags below default to false, so sub-options, custom fields
    /// and refused services are left out unless the caller asks for them.
    /// </summary>
    public Shipment Shipment { get; set; }

    /// <summary>
    /// Indique si l'on charge les sous-options pour les options de service
    /// </summary>
    public bool LoadSubServiceOptions { get; set; }

    /// <summary>
    /// Indique si l'on charge les champs personnalises
    /// </summary>
    public bool LoadCustomFields { get; set; }

    /// <summary>
    /// Indique si l'on recupere les services refuses
    /// </summary>
    public bool ReturnRejectedSevices { get; set; }

    #endregion
  }
}
