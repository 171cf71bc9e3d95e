/*
 * Returns one AvailabilityId string on a ResponseTypeBase; it starts null until assigned.
 */
namespace TorreRix.Engine.API.DispatchMobile.Response
{
    internal class SetAvailabilityForSingleOfferResponse : ResponseTypeBase
    {
        public string AvailabilityId
        {
            get
            {
				return availabilityId;
			}
            set
            {
				availabilityId = value;
			}
        }
		private string availabilityId;
	}
}
