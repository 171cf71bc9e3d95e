using TorreRix.Engine;

namespace TorreRix.Engine.API.DispatchWeb.Request
{
  // Do not remove internal class or the public member will be exposed to the API
  // because of the explicit interface implementation of RequestType (IRequestType in 2016 version)
  internal class CancelShipmentRequest: RequestType
  {
    #region Public properties

    /// <summary>
    /// Read together with IsQuote, so this single id field serves both shipments and quotes.
    /// </summary>
    public int ShipmentId { get; set; }

    /// <summary>
    /// Indique s'il s'agit d'un devis ou non
    /// </summary>
    public bool IsQuote { get; set; }

    #endregion
  }
}
