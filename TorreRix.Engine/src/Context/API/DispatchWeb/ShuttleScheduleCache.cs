using TorreRix.Engine.API.DispatchWeb;

namespace TorreRix.Engine.Context.API.DispatchWeb
{
    /// <summary>
    /// Cached shuttle trip addresses and dates. Id defaults are applied at construction.
    /// </summary>
    public class ShuttleScheduleCache
    {
        /// <summary>
        /// Gets or sets the pickup address I.D.
        /// </summary>
        public int PickupAddressId { get; set; } = -1;
        /// <summary>
        /// Gets or sets the delivery address I.D.
        /// </summary>
        public int DeliveryAddressId { get; set; } = -1;
        /// <summary>
        /// Gets or sets the shuttle schedule trip group I.D.
        /// </summary>
        public int ShuttleScheduleGroupId { get; set; } = -1;
        /// <summary>
        /// Gets or sets the pickup date.
        /// </summary>
        public Date PickupDate { get; set; }
        /// <summary>
        /// Gets or sets the delivery date.
        /// </summary>
        public Date DeliveryDate { get; set; }
        /// <summary>
        /// Gets or sets whether this trip is an alternative shuttle trip that has a different state array.
        /// </summary>
        public bool IsAlternativeShuttle { get; set; }
    }
}
