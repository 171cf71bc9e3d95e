using TorreRix.Engine;

namespace TorreRix.Engine.API.DispatchWeb.Request
{
  // Do not remove internal class or the public member will be exposed to the API
  // because of the explicit interface implementation of RequestType (IRequestType in 2016 version)
  internal class CreateShipmentRequest: RequestType
  {
    /// <summary>
    /// Booléen positionné à true lorsque l'on souhaite faire un devis
    /// </summary>
    public bool Quote { get; set; }

    /// <summary>
    /// correspond à la méthode SAVE << 1 >> dans le cas d'un envoi unitaire
    /// Booléen positionné à false lorsque l'on souhaite valider l'enregistrement d'expédition.
    /// Un envoi est en effet alimenté à partir d'un envoi initial >> constitutions
    /// Si l'envoi est sauvegardé (Save=True), l'envoi créé ne pourra être validé
    /// mais il pourra encore subir des modifications
    /// </summary>
    public bool Save { get; set; }

    /// <summary>
    /// Outbound shipment; ReturnShipment below is optional and stays null when no return leg is
    /// sent.
    /// </summary>
    public Shipment Shipment { get; set; }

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
    /// Il faut positionner la méthode DetailedTaxe à true
    /// afin d'avoir le détail des taxes DEEE.
    /// </summary>
    public bool ComputePriceWithTaxes { get; set; }

    /// <summary>
    /// Return leg priced and created alongside Shipment; ByPassCityControl, ComputePriceWithTaxes
    /// and SkipDistanceComputing are single flags on the request.
    /// </summary>
    public Shipment ReturnShipment { get; set; }

    /// <summary>
    /// Il faut passer la variable CalcDist à false pour
    /// ne pas exécuter le calcul des distances.
    /// </summary>
    public bool SkipDistanceComputing { get; set; }

    /// <summary>
    /// Both flags default to false when they are omitted from the request.
    /// </summary>
    public bool IsUnderApprobation { get; set; }

    public bool IsUnderDelegation { get; set; }

    /// <summary>
    /// UpdateComment pairs with Shipment and ReturnUpdateComment with ReturnShipment, following the
    /// same outbound and return split.
    /// </summary>
    public string UpdateComment { get; set; }

    public string ReturnUpdateComment { get; set; }
  }
}
