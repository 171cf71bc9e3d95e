namespace TorreRix.Engine.API.DispatchMobile
{
    /// <summary>
    /// Enumération des modes de tri des missions.
    /// </summary>
    public enum ShipmentSortMode
    {
        /// <summary>
        /// Default sort is index then time (0).
        /// </summary>
        DefaultIndexAndTime = 0,
        Alphabetically = 1,
        Time = 2,
    }
}
