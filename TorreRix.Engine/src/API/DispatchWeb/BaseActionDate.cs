namespace TorreRix.Engine.API.DispatchWeb
{
    /// <summary>
    /// Enumeration des dates enlevement/livraison en fonction de l'état d'une mission/transport.
    /// </summary>
    public enum BaseActionDate
    {
        /// <summary>
        /// All is 0; same values as ActionDate.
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
