namespace TorreRix.Engine.API.DispatchMobile
{
    /// <summary>
    /// Énumération des modes de barrage on/off d'un transport.
    /// </summary>
    public enum TransportDockStateEnum
    {
        /// <summary>
        /// Undocked is 0, the default.
        /// </summary>
        Undocked, Docked, PickupDocked, DeliveryDocked
    }
}
