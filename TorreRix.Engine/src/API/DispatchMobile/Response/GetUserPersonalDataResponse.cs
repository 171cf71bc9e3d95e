/*
 * Wraps a single UserPersonalData object in a ResponseTypeBase; it starts null until assigned.
 */
namespace TorreRix.Engine.API.DispatchMobile.Response
{
    internal class GetUserPersonalDataResponse : ResponseTypeBase
    {
        public UserPersonalData PersonalData
        {
            get
            {
				return personalData;
			}
            set
            {
				personalData = value;
			}
        }
		private UserPersonalData personalData;
	}
}
