namespace TorreRix.Engine
{
    /// <summary>
    /// Enumération des sources d'information pour l'affichage d'un plan.
    /// </summary>
    public enum SourceCarteEnum
    {
        /// <summary>
        /// IdAdresse is first, so it is the default source (0).
        /// </summary>
        IdAdresse,
        Manuel,
        PointsDePassage
    }
}
