namespace TorreRix.Engine.API.DispatchWeb
{
    /// <summary>
    /// Web profile of an ordering party (OrderingParty.WebProfileList).
    /// </summary>
    public class UserWebProfile
    {
    }

    /// <summary>
    /// Pickup or delivery schedule of a shipment; CompletionDate is the date the step was done.
    /// </summary>
    public class ShipmentSchedule
    {
        public Date CompletionDate { get; set; }
    }

    /// <summary>
    /// Best shuttle schedule returned by GetBestShuttleSchedule.
    /// </summary>
    public class ShuttleSchedule
    {
        public Date PickupDate { get; set; }

        public Date DeliveryDate { get; set; }

        public bool IsAlternativeShuttle { get; set; }
    }
}
