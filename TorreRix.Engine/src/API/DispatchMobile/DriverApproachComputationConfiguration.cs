/*
 * Groups two substate strings, one for pickup and one for delivery, with a list of service code
 * strings. ServiceCodes is null until it is assigned. Its getter returns the stored list itself
 * rather than a copy, so edits made through it change this object.
 */
using System.Xml.Serialization;

using System.Collections.Generic;

using TorreRix.Engine.API.Dispatch;
using TorreRix.Engine.API.Referential;
using TorreRix.Engine.API.Subject;

namespace TorreRix.Engine.API.DispatchMobile
{
	public class DriverApproachComputationConfiguration
	{
		private string pickupSubstate;
		private string deliverySubstate;
		private List<string> serviceCodes;
		public string PickupSubstate
		{
			get
			{
				return pickupSubstate;
			}
			set
			{
				pickupSubstate = value;
			}
		}
		public string DeliverySubstate
		{
			get
			{
				return deliverySubstate;
			}
			set
			{
				deliverySubstate = value;
			}
		}
		public List<string> ServiceCodes
		{
			get
			{
				return serviceCodes;
			}
			set
			{
				serviceCodes = value;
			}
		}
	}
}
