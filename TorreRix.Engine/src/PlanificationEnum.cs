namespace TorreRix.Engine
{
    /// <summary>
    /// Enumération des types de planifications pour les algorithmes de scanner.
    /// </summary>
    public enum PlanificationEnum
    {
        NonDefinie = 0,
        /// <summary>
        /// Implicitly 1, following NonDefinie at 0.
        /// </summary>
        IntervalRegulier
    }
}
