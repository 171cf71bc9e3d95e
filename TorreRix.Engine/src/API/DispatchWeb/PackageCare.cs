/*
 * Carries the keys that link a package code to pickup and delivery addresses, a customer and a
 * services group.
 */
namespace TorreRix.Engine.API.DispatchWeb
{
	public class PackageCare
	{
		public string PackageCode { get; set; }

		public string PickupAddressExternalCode { get; set; }

		public string DeliveryAddressExternalCode { get; set; }

		public int IdRegularServicesGroup { get; set; }

		public int PickupAddressId { get; set; }

		public string CustomerCode { get; set; }
	}
}
