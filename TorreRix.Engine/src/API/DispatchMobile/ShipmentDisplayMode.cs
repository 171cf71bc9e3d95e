namespace TorreRix.Engine.API.DispatchMobile
{
    /// <summary>
    /// Enumération des modes d'affichage des détails des missions.
    /// </summary>
    public enum ShipmentDisplayMode
    {
        /// <summary>Affichage des missions.</summary>
        Shipment = 0,
        /// <summary>Affichage par points.</summary>
        Point = 1,
        /// <summary>Affichage détaillé des points</summary>
        DetailPoint = 2,
        /// <summary>Affichage de tracking.</summary>
        Tracking = 3
    }
}
