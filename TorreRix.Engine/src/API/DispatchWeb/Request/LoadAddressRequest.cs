namespace TorreRix.Engine.API.DispatchWeb.Request
{
	/// <summary>
	/// Les paramètres supplémentaires pour la méthode de routeage LoadAddress
	/// </summary>
	internal class LoadAddressRequest : RequestType
	{

		/// <summary>
		/// Address id starts at 0 rather than -1 as in other requests here.
		/// </summary>
		private int addressId = 0;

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

	}

}
