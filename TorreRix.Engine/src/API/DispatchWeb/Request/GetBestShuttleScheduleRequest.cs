using System;
using TorreRix.Engine.DispatchWeb.Enums;


namespace TorreRix.Engine.API.DispatchWeb.Request
{

	/// <summary>
	/// Inputs for choosing the best shuttle schedule between a pickup and a delivery address within
	/// a group.
	/// </summary>
	internal class GetBestShuttleScheduleRequest : RequestType
	{

		/// <summary>
		/// The ids default to -1 rather than 0, so an unset id can be told apart from an id that
		/// was really set.
		/// </summary>
		private int groupId = -1;

		private int pickupAddressId = -1;

		private int deliveryAddressId = -1;

		/// <summary>
		/// Both dates are nullable; a null date means no date was supplied, not midnight.
		/// </summary>
		private DateTime? scheduledPickupDate = null;

		private DateTime? scheduledDeliveryDate = null;

		/// <summary>
		/// AUCUN is the starting mode, so no date mode applies until the caller picks one.
		/// </summary>
#if OTHER_VERSION // AUCUN: a member this version's enum lacks (0 = DepartureDate is the default here)
		private ShuttleScheduleDateMode scheduledDateMode = ShuttleScheduleDateMode.AUCUN;
#else
		private ShuttleScheduleDateMode scheduledDateMode;
#endif

		/// <summary>
		/// The two load flags start differently: the roadmap flag is null (no choice made) while
		/// the logs flag is already false.
		/// </summary>
		private bool? loadShuttleRoadmap = null;

		private bool? loadShuttleLogs = false;

		public int GroupId
		{
			get
			{
				return groupId;
			}
			set
			{
				groupId = value;
			}
		}

		public int PickupAddressId
		{
			get
			{
				return pickupAddressId;
			}
			set
			{
				pickupAddressId = value;
			}
		}

		public int DeliveryAddressId
		{
			get
			{
				return deliveryAddressId;
			}
			set
			{
				deliveryAddressId = value;
			}
		}

		public DateTime? ScheduledPickupDate
		{
			get
			{
				return scheduledPickupDate;
			}
			set
			{
				scheduledPickupDate = value;
			}
		}

		public DateTime? ScheduledDeliveryDate
		{
			get
			{
				return scheduledDeliveryDate;
			}
			set
			{
				scheduledDeliveryDate = value;
			}
		}

		public ShuttleScheduleDateMode ScheduledDateMode
		{
			get
			{
				return scheduledDateMode;
			}
			set
			{
				scheduledDateMode = value;
			}
		}

		public bool? LoadShuttleRoadmap
		{
			get
			{
				return loadShuttleRoadmap;
			}
			set
			{
				loadShuttleRoadmap = value;
			}
		}

		public bool? LoadShuttleLogs
		{
			get
			{
				return loadShuttleLogs;
			}
			set
			{
				loadShuttleLogs = value;
			}
		}

	}

}
