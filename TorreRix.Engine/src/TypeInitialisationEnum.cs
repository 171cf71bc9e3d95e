namespace TorreRix.Engine
{
    /// <summary>
    /// Enumération des différents types d'initialisation.
    /// </summary>
    public enum TypeInitialisationEnum
    {
        /// <summary>
        /// Aucune initialisation. valeur par défaut.
        /// </summary>
        Libre,

        /// <summary>
        /// Valeur venant du contexte.
        /// </summary>
        Contexte,

        /// <summary>
        /// Valeur venant d'un objet métier.
        /// </summary>
        ObjetMetier,

        /// <summary>
        /// Valeur venant du nom d'un objet métier.
        /// </summary>
        NomObjetMetier
    }
}
