/*
 * Holds one customer code on top of the inherited credential; it stays null until the caller sets
 * it.
 */
namespace TorreRix.Engine.API.DispatchWeb.Request
{
	internal class FavoritesUserAddressRequest : RequestType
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
