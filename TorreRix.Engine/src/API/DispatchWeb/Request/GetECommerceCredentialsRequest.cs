

/*
 * Holds a key and an agency code beside the inherited credential; both start null and are plain
 * pass-through properties.
 */
namespace TorreRix.Engine.API.DispatchWeb.Request
{
	internal class GetECommerceCredentialsRequest : RequestType
	{

		private string eCommerceKey = null;

		private string agencyCode = null;

		public string ECommerceKey
		{
			get
			{
				return eCommerceKey;
			}
			set
			{
				eCommerceKey = value;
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

	}

}
