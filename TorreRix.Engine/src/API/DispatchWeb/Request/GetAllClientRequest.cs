/*
 * Carries two load flags plus the inherited credential.
 */
namespace TorreRix.Engine.API.DispatchWeb.Request
{
	internal class GetAllClientRequest : RequestType
	{

		/// <summary>
		/// Both flags default to false, so a freshly built request asks for neither option until
		/// the caller turns one on.
		/// </summary>
		private bool loadCustomCustomerParameters = false;

		private bool loadOnlyCodeAndLabel = false;

		public bool LoadCustomCustomerParameters
		{
			get
			{
				return loadCustomCustomerParameters;
			}
			set
			{
				loadCustomCustomerParameters = value;
			}
		}

		public bool LoadOnlyCodeAndLabel
		{
			get
			{
				return loadOnlyCodeAndLabel;
			}
			set
			{
				loadOnlyCodeAndLabel = value;
			}
		}

	}

}
