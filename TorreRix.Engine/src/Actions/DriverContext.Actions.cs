using System;

namespace TorreRix.Engine
{
    public sealed partial class DriverContext
    {
        /// <summary>
        /// When the driver's reading checkpoint of its transports was last set (BeginTransaction
        /// CreateCheckpoint).
        /// </summary>
        public DateTime? OrderCheckpointUtc { get; set; }

        /// <summary>
        /// When the driver's reading checkpoint of its round was last set.
        /// </summary>
        public DateTime? TourCheckpointUtc { get; set; }

        /// <summary>
        /// Sets the signed-in driver's reading checkpoints (of the transports, of the round) to now.
        /// </summary>
        internal static void SetCheckpoint(WorkflowContext context, bool orderCheckpoint, bool tourCheckpoint)
        {
            var driver = global::MobileDispatchHelpers.GetDriverContext(context);
            if (driver == null)
                return;
            var now = DateTime.UtcNow;
            if (orderCheckpoint)
                driver.OrderCheckpointUtc = now;
            if (tourCheckpoint)
                driver.TourCheckpointUtc = now;
        }
    }
}
