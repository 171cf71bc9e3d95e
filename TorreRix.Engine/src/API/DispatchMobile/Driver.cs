/*
 * Holds a driver's identity and contact data: an integer IndividuId, a code, a label, login
 * credentials, up to three phone numbers, an email address and an optional date. Every member is a
 * plain field accessor with no validation, so empty or null strings pass through unchanged. The
 * three phone slots are independent of one another, and none has to be filled before the next.
 */
using System;
using System.Xml.Serialization;


using TorreRix.Engine.API.Dispatch;
using TorreRix.Engine.API.Referential;
using TorreRix.Engine.API.Subject;

namespace TorreRix.Engine.API.DispatchMobile
{
	public class Driver
	{
		/// <summary>
		/// Not nullable, so it reads 0 until it is assigned.
		/// </summary>
		private int individuId;
		private string code;
		private string label;
		private string login;
		private string password;
		private string phoneNumber1;
		private string phoneNumber2;
		private string phoneNumber3;
		private string email;
		/// <summary>
		/// Nullable, so null means no date is recorded; the setter neither checks nor converts the
		/// DateTime kind.
		/// </summary>
		private DateTime? dMobileLastUseUtcDate;

		public int IndividuId
		{
			get
			{
				return individuId;
			}
			set
			{
				individuId = value;
			}
		}
		public string Code
		{
			get
			{
				return code;
			}
			set
			{
				code = value;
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
		public string Login
		{
			get
			{
				return login;
			}
			set
			{
				login = value;
			}
		}
		public string Password
		{
			get
			{
				return password;
			}
			set
			{
				password = value;
			}
		}
		public string PhoneNumber1
		{
			get
			{
				return phoneNumber1;
			}
			set
			{
				phoneNumber1 = value;
			}
		}
		public string PhoneNumber2
		{
			get
			{
				return phoneNumber2;
			}
			set
			{
				phoneNumber2 = value;
			}
		}
		public string PhoneNumber3
		{
			get
			{
				return phoneNumber3;
			}
			set
			{
				phoneNumber3 = value;
			}
		}
		public string Email
		{
			get
			{
				return email;
			}
			set
			{
				email = value;
			}
		}
		public DateTime? DMobileLastUseUtcDate
		{
			get
			{
				return dMobileLastUseUtcDate;
			}
			set
			{
				dMobileLastUseUtcDate = value;
			}
		}
	}
}
