namespace TorreRix.Engine.API.DispatchMobile
{
    /// <summary>
    /// Enumeration représentant l'état de tournée d'un transport/colis
    /// </summary>
    public enum LinehaulTransportStatus
    {
        /// <summary>
        /// Pas de tournée
        /// </summary>
        None = 0,

        /// <summary>
        /// Transport en attente de tournée
        /// </summary>
        WaitingForLinehaul = 1,

        /// <summary>
        /// Le transport est contenu dans une tournée non réféente
        /// </summary>
        InsideLinehaul = 2,

        /// <summary>
        /// Le transport est le transport référent d'une tournée
        /// </summary>
        LinehaulReferent = 3
    }
}
