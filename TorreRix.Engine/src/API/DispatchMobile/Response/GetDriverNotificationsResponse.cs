/*
 * Reports notifications as two matching pairs, each a list of NotifiedEntityKey plus a nullable
 * tick: one pair for transports and one for tracked points. A flag for new messages comes with
 * them. Status, Message and Reserved come from ResponseTypeBase. Nothing is initialised here, so
 * both lists and both ticks start null and the flag starts false.
 */
using System.Collections.Generic;
using System;

namespace TorreRix.Engine.API.DispatchMobile.Response
{
    internal class GetDriverNotificationsResponse : ResponseTypeBase
    {
        public List<NotifiedEntityKey> NotifiedTransports
        {
            get
            {
				return notifiedTransports;
			}
            set
            {
				notifiedTransports = value;
			}
        }
        /// <summary>
        /// Int64? lets null mean no tick was supplied, which differs from a tick of zero.
        /// </summary>
        public Int64? LastNotificationTickForTransports
        {
            get
            {
				return lastNotificationTickForTransports;
			}
            set
            {
				lastNotificationTickForTransports = value;
			}
        }
        public List<NotifiedEntityKey> NotifiedTrackedPoints
        {
            get
            {
				return notifiedTrackedPoints;
			}
            set
            {
				notifiedTrackedPoints = value;
			}
        }
        public Int64? LastNotificationTickForTrackedPoints
        {
            get
            {
				return lastNotificationTickForTrackedPoints;
			}
            set
            {
				lastNotificationTickForTrackedPoints = value;
			}
        }
        public bool HasNewMessages
        {
            get
            {
				return hasNewMessages;
			}
            set
            {
				hasNewMessages = value;
			}
        }
		private List<NotifiedEntityKey> notifiedTransports; private Int64? lastNotificationTickForTransports; private List<NotifiedEntityKey> notifiedTrackedPoints; private Int64? lastNotificationTickForTrackedPoints; private bool hasNewMessages;
	}
}
