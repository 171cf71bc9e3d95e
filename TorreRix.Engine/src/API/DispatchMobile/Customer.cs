/*
 * Holds one customer record as plain data: codes and labels, one main Address, lists of package
 * types, tags and favourite addresses, free notes and an optional billing reminder level. Each
 * property only reads or writes its backing field with no checks, so any value passes through
 * unchanged, including null or an empty list. The list getters return the stored list itself
 * rather than a copy, so adding to PackageTypes, Tags or FavoriteAddresses through a getter
 * changes this customer.
 */
using System.Xml.Serialization;

using System.Collections.Generic;

using TorreRix.Engine.API.Dispatch;
using TorreRix.Engine.API.Referential;
using TorreRix.Engine.API.Subject;

namespace TorreRix.Engine.API.DispatchMobile
{
	public class Customer
	{
		private List<CustomerPackageType> packageTypes;
		private string familyCode;
		private string familyName;
		private string label;
		private string agencyCode;
		private Address address;
		private List<CustomerTag> tags;
		private string notes;
		private List<Address> favoriteAddresses;
		/// <summary>
		/// Nullable, so null means no level was set and stays distinct from a level of 0.
		/// </summary>
		private int? billingReminderLevel;

		public List<CustomerPackageType> PackageTypes
		{
			get
			{
				return packageTypes;
			}
			set
			{
				packageTypes = value;
			}
		}
		public string FamilyCode
		{
			get
			{
				return familyCode;
			}
			set
			{
				familyCode = value;
			}
		}
		public string FamilyName
		{
			get
			{
				return familyName;
			}
			set
			{
				familyName = value;
			}
		}
		public string Label
		{
			get
			{
				return label;
			}
			set
			{
				label = value;
			}
		}
		public string AgencyCode
		{
			get
			{
				return agencyCode;
			}
			set
			{
				agencyCode = value;
			}
		}
		public Address Address
		{
			get
			{
				return address;
			}
			set
			{
				address = value;
			}
		}
		public List<CustomerTag> Tags
		{
			get
			{
				return tags;
			}
			set
			{
				tags = value;
			}
		}
		public string Notes
		{
			get
			{
				return notes;
			}
			set
			{
				notes = value;
			}
		}
		public List<Address> FavoriteAddresses
		{
			get
			{
				return favoriteAddresses;
			}
			set
			{
				favoriteAddresses = value;
			}
		}
		public int? BillingReminderLevel
		{
			get
			{
				return billingReminderLevel;
			}
			set
			{
				billingReminderLevel = value;
			}
		}
	}
}
