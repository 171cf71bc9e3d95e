using TorreRix.Engine.DispatchWeb.Enums;


namespace TorreRix.Engine.API.DispatchWeb.Request
{
	internal class GetCustomMissionsViewProfileRequest : RequestType
	{

		/// <summary>
		/// PLANNING is the profile used when the caller does not choose one.
		/// </summary>
		private MissionsProfileType profile = MissionsProfileType.PLANNING;

		public MissionsProfileType Profile
		{
			get
			{
				return profile;
			}
			set
			{
				profile = value;
			}
		}

	}

}
