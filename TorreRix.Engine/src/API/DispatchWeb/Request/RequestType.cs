/*
 * Serves as the base that every request class here extends, giving each one a credential that
 * stays null until the caller sets it.
 */
namespace TorreRix.Engine.API.DispatchWeb.Request
{
	internal class RequestType
	{

		private Credential credential = null;

		public Credential Credential
		{
			get
			{
				return credential;
			}
			set
			{
				credential = value;
			}
		}

	}

}
