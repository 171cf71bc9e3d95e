namespace TorreRix.Engine.API.DispatchMobile
{
    /// <summary>
    /// Enumération des interfaces de DispatchMobile.
    /// </summary>
    public enum DispatchMobileGUIEnum
    {
        /// <summary>
        /// Interface standard de DispatchMobile.
        /// </summary>
        DispatchMobile = 0,
        /// <summary>
        /// Interface du DispatchMobile de l'argentine.
        /// </summary>
        DispatchScan,
        /// <summary>
        /// Interface du DispatchMobile en Roumanie.
        /// </summary>
        DispatchTracking
    }
}
