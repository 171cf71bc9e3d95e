/*
 * Holds one group id, which stays -1 until the caller sets it.
 */
namespace TorreRix.Engine.API.DispatchWeb.Request
{
	internal class GetGroupeOrdresReguliersAdressesRequest : RequestType
	{

		private int groupId = -1;

		public int GroupId
		{
			get
			{
				return groupId;
			}
			set
			{
				groupId = value;
			}
		}

	}

}
