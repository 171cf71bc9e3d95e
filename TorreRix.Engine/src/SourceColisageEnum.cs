namespace TorreRix.Engine
{
    /// <summary>
    /// Enumération des sources de colisage.
    /// </summary>
    public enum SourceColisageEnum
    {
        /// <summary>
        /// Automatique is 0 and is therefore the default source.
        /// </summary>
        Automatique = 0,
        Ordre = 1,
        PointDePassage = 2,
        ColisTraitesDansContexteCourant = 3,
        ColisNonTraitesDansContexteCourant = 4,
        /// <summary>
        /// Values are explicit and presumably stored; do not renumber.
        /// </summary>
        ColisTraitesDansContexteEtAdresseCourante = 5
    }
}
