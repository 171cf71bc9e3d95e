/*
 * Carries a customer code, a package type and an optional date beside the inherited credential.
 */
using System;


namespace TorreRix.Engine.API.DispatchWeb.Request
{

	internal class GetClientServiceRequest : RequestType
	{

		/// <summary>
		/// Starts as an empty string, not null.
		/// </summary>
		private string customerCode = "";

		/// <summary>
		/// Keeps a preset code when the caller leaves it unset.
		/// </summary>
		private string packageType = "COL";

		/// <summary>
		/// Null means no date was supplied.
		/// </summary>
		private DateTime? date = null;

		public string CustomerCode
		{
			get
			{
				return customerCode;
			}
			set
			{
				customerCode = value;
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

		public DateTime? Date
		{
			get
			{
				return date;
			}
			set
			{
				date = value;
			}
		}

	}

}
