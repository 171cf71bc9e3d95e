/*
 * Carries a customer code and a custom-fields flag beside the inherited credential.
 */
namespace TorreRix.Engine.API.DispatchWeb.Request
{
	internal class GetClientRequest : RequestType
	{

		private string customerCode = null;

		/// <summary>
		/// Defaults to false, so custom fields are off unless asked for.
		/// </summary>
		private bool loadCustomFields = false;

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

		public bool LoadCustomFields
		{
			get
			{
				return loadCustomFields;
			}
			set
			{
				loadCustomFields = value;
			}
		}

	}

}
