using TorreRix.Engine.DispatchWeb.Enums;


namespace TorreRix.Engine.API.DispatchWeb.Request
{
	internal class GetCustomMissionsViewProfileRequest : RequestType
	{

		/// <summary>
		/// PLANNING is the profile used when the caller does not choose one.
		/// </summary>
#if OTHER_VERSION // PLANNING: a member this version's enum lacks (0 = no profile chosen)
		private MissionsProfileType profile = MissionsProfileType.PLANNING;
#else
		private MissionsProfileType profile;
#endif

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
