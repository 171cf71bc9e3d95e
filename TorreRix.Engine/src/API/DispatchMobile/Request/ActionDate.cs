namespace TorreRix.Engine.API.DispatchMobile.Request
{
    /// <summary>
    /// Enumération des dates enlevement/livraison en fonction de l'état d'une mission/transport.
    /// </summary>
    public enum ActionDate
    {
        /// <summary>
        /// All is 0; this matches BaseActionDate value for value.
        /// </summary>
        All = 0, 
        Order = 1, 
        PickedUp = 2, 
        Delivered = 3, 
        Ended = 4, 
        PlannedPickUp = 5,
        PlannedDelivery = 6
    }
}
