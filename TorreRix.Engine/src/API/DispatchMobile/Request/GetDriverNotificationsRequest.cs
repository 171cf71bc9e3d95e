/*
 * Chooses which kinds of driver notifications to check through boolean flags, each false by
 * default, plus two optional last-seen ticks.
 */
using TorreRix.Engine.Core.Types;
using TorreRix.Engine.Core.Types.DispatchMobile;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class GetDriverNotificationsRequest : RequestTypeBase
    {
        public bool CheckTransportsNotifications { get; set; }
        public bool CheckTrackedPointsNotifications { get; set; }
        public bool CheckInstantMessagingNotifications { get; set; }
        /// <summary>
        /// Being nullable, each tick can be left unset, which is a different value from a zero
        /// tick.
        /// </summary>
        public long? LastNotificationTickForTransports { get; set; }
        public long? LastNotificationTickForTrackedPoints { get; set; }
        public bool CheckDeliveredTransports { get; set; }
    }
}
