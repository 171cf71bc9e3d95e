/*
 * Pairs a RequestedAddressId and an AddressId with a package type string and two decimal amounts.
 * DueToRequestedAddress and DueByRequestedAddress are kept as separate fields rather than being
 * merged into one signed net figure.
 */
using System.Xml.Serialization;


using TorreRix.Engine.API.Dispatch;
using TorreRix.Engine.API.Referential;
using TorreRix.Engine.API.Subject;

namespace TorreRix.Engine.API.DispatchMobile
{
	public class DepositBalance
	{
		private int requestedAddressId;
		private int addressId;
		private string packageType;
		/// <summary>
		/// Neither amount is nullable, so an unset amount reads 0 and cannot be told apart from a
		/// real zero balance.
		/// </summary>
		private decimal dueToRequestedAddress;
		private decimal dueByRequestedAddress;

		public int RequestedAddressId
		{
			get
			{
				return requestedAddressId;
			}
			set
			{
				requestedAddressId = value;
			}
		}
		public int AddressId
		{
			get
			{
				return addressId;
			}
			set
			{
				addressId = value;
			}
		}
		public string PackageType
		{
			get
			{
				return packageType;
			}
			set
			{
				packageType = value;
			}
		}
		public decimal DueToRequestedAddress
		{
			get
			{
				return dueToRequestedAddress;
			}
			set
			{
				dueToRequestedAddress = value;
			}
		}
		public decimal DueByRequestedAddress
		{
			get
			{
				return dueByRequestedAddress;
			}
			set
			{
				dueByRequestedAddress = value;
			}
		}
	}
}
