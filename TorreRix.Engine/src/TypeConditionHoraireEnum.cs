namespace TorreRix.Engine
{
    /// <summary>
    /// Enumération des conditions horaires.
    /// </summary>
    public enum TypeConditionHoraireEnum
    {
        /// <summary>
        /// NonDefini is -1, so the default 0 means Avant.
        /// </summary>
        NonDefini = -1,
        Avant = 0,
        A = 1,
        Apres = 2
    }
}
