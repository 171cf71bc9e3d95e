namespace TorreRix.Engine.Enums.DispatchWeb
{
  /// <summary>
  /// Reference date
  /// </summary>
  public enum ShipmentReferenceDate
  {
    /// <summary>
    ///SELECT E.tout
    /// </summary>
    Toutes = 0,
    /// <summary>
    ///SELECT E.dat_sai
    /// </summary>
    Saisie = 1,
    /// <summary>
    ///SELECT ORDRE_COMMUN.date_enlevement, ORDRE_SUITE.date_enlevement
    /// </summary>
    DateEnlevement = 2,
    /// <summary>
    ///SELECT ORDRE_COMMUN.date_livraison, ORDRE_SUITE.date_livraison
    /// </summary>
    DateLivraison = 3,
    /// <summary>
    ///SELECT ORDRE_SUITE.heure_fin_livraison
    /// </summary>
    DateFin = 4,
    /// <summary>
    ///SELECT E.date_heure_prevue_enlevement
    /// </summary>
    DatePrevueEnlevement = 5,
    /// <summary>
    ///SELECT E.date_heure_prevue_livraison
    /// </summary>
    DatePrevueLivraison = 6,
  }
}
