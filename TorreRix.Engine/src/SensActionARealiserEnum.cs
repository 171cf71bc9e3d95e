namespace TorreRix.Engine
{
    /// <summary>
    /// Represents the sens of instruction execution for Assert instruction.
    /// </summary>
    public enum SensActionARealiserEnum
    {
        /// <summary>
        /// Traite les instructions du contexte courant.
        /// </summary>
        Courant,

        /// <summary>
        /// Traite les instructions du contexte courant et des contextes parents.
        /// </summary>
        RetroactifSurLeContexteParent,

        /// <summary>
        /// Traite les instructions du contexte courant, des contextes parents,
        /// et initie de la propagation d'action sur les contextes enfants.
        /// </summary>
        RetroactifSurLesContexteParents,

        /// <summary>
        /// Traite les instructions du contexte courant et déclenche la propagation d'action sur les contextes enfants.
        /// </summary>
        CourantEtContexteEnfant,

        /// <summary>
        /// Traite l'instruction tel que définie dans le contexte unique.
        /// </summary>
        ActionUnique
    }
}
