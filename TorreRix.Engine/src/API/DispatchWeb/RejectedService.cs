namespace TorreRix.Engine.API.DispatchWeb
{
  /// <summary>
  /// Describes one refused service with its reason and its family, so a caller can filter refused
  /// services either by service or by family.
  /// </summary>
  public class RejectedService
  {
    /// <summary>
    /// Code du service refusé
    /// </summary>
    public string ServiceCode { get; set; }

    /// <summary>
    /// Nom du service refusé
    /// </summary>
    public string ServiceLabel { get; set; }

    /// <summary>
    /// Raison du refus
    /// </summary>
    public string RejectedReason { get; set; }

    /// <summary>
    /// Code de la famille du service refusé
    /// </summary>
    public string FamilyServiceCode { get; set; }

    /// <summary>
    /// Nom de la famille du service refusé
    /// Ce champ peut être utilisé notamment si l'émetteur souhaite filtrer les services refusés par Services ou par famille
    /// </summary>
    public string FamilyServiceLabel { get; set; }

    /// <summary>
    /// Le type de service refusé, cf le fichier ERejectedType
    /// </summary>
    public ERejectedType RejectedType { get; set; }
  }
}
