using TorreRix.Engine;

namespace TorreRix.Engine.API.DispatchWeb.Request
{
  // Do not remove internal class or the public member will be exposed to the API
  // because of the explicit interface implementation of RequestType (IRequestType in 2016 version)
  internal class ComputePriceRequest: RequestType
  {
    #region Public properties

    /// <summary>
    /// Shipment
    /// </summary>
    public Shipment Shipment { get; set; }

    /// <summary>
    /// Shipment, retour de l'envoi
    /// </summary>
    public Shipment ReturnShipment { get; set; }

    /// <summary>
    /// Il faut mettre positionner la méthode ByPassCityControl à true
    /// dans le cas d'une city non universelle, qui correspond à un
    /// transporteur et un pays précis d'un tarif mais qui ne se trouve
    /// pas positionnée dans la zone du client faisant l'appel. En effet,
    /// un client (V2004) n'a pas accés à toutes les zones, mais il lui faut
    /// la méthode ByPassCityControl à true pour se connecter au
    /// référentiel d'une autre zone.
    /// </summary>
    public bool ByPassCityControl { get; set; }

    /// <summary>
    /// Il faut mettre positionner la méthode DetailedTaxe à true
    /// afin d'avoir le détail des taxes DEEE.
    /// </summary>
    public bool ComputePriceWithTaxes { get; set; }

    /// <summary>
    /// Il faut passer la variable CalcDist à false pour
    /// ne pas exécuter le calcul des distances.
    /// </summary>
    public bool SkipDistanceComputing { get; set; }

    #endregion
  }
}
