/*
 * Wraps one user object to import; it stays null until the caller assigns it.
 */
namespace TorreRix.Engine.API.DispatchWeb.Request
{
	internal class ImportUserRequest : RequestType
	{

		private UserImport userToImport = null;

		public UserImport UserToImport
		{
			get
			{
				return userToImport;
			}
			set
			{
				userToImport = value;
			}
		}

	}

}
