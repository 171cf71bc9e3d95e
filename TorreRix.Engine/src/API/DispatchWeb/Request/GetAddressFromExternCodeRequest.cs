/*
 * Holds an agency code and an extern code beside the inherited credential; both start null and
 * pass straight through their properties.
 */
namespace TorreRix.Engine.API.DispatchWeb.Request
{
	internal class GetAddressFromExternCodeRequest : RequestType
	{

		private string agencyCode = null;

		private string externCode = null;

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

		public string ExternCode
		{
			get
			{
				return externCode;
			}
			set
			{
				externCode = value;
			}
		}

	}

}
