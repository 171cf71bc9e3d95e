namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public enum MissionState
    {
        /// <summary>
        /// Confirmed is 0, the default.
        /// </summary>
        Confirmed = 0,
        VisbleByDriver = 1,
        PickedUp = 2, // Enlevement completed
        AtLeastDelivered = 3, // Part of the mission delivered
        Canceled = 4, 

        Issued = 5, 
        ArriveDelivrySite = 6, 
        ArrivePickUpSite = 7, 
        PickedUpWithAnomaly = 8, 
        DeliveredWithAnomaly = 9, 
        Delivered = 10, // All mission delivered

        /// <summary>
        /// Error is 400, outside the 0 to 10 state range.
        /// </summary>
        Error = 400 // DispatchMobile could not update this value
    }
}
