/*
 * Holds one customer code beside the inherited credential; it starts null until the caller sets
 * it.
 */
namespace TorreRix.Engine.API.DispatchWeb.Request
{
	internal class GetShipmentCreationConfigurationRequest : RequestType
	{

		private string customerCode = null;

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

	}

}
