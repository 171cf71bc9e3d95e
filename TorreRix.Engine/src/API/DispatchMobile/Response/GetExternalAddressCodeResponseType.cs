/*
 * Wraps address id and code associations in a ResponseType; the list is never created here, so it
 * stays null until assigned.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Response
{
    internal class GetExternalAddressCodeResponseType : ResponseType
    {
        public List<AdresseIdAndCodeAssociation> Association
        {
            get
            {
				return association;
			}
            set
            {
				association = value;
			}
        }
		private List<AdresseIdAndCodeAssociation> association;
	}
}
