/*
 * Wraps a list of OffersAndAvailabilities in a ResponseTypeBase; the property shares its element
 * type's name, and the list stays null until assigned.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Response
{
    internal class GetOffersAndAvailabilitiesResponse : ResponseTypeBase
    {
        public List<OffersAndAvailabilities> OffersAndAvailabilities
        {
            get
            {
				return offersAndAvailabilities;
			}
            set
            {
				offersAndAvailabilities = value;
			}
        }
		private List<OffersAndAvailabilities> offersAndAvailabilities;
	}
}
