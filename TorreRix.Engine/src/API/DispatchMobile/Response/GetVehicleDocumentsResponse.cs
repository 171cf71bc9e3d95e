/*
 * Returns vehicle documents as a list on a ResponseTypeBase; nothing creates the list, so it
 * starts null.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Response
{
    internal class GetVehicleDocumentsResponse : ResponseTypeBase
    {
        public List<VehicleDocument> Documents
        {
            get
            {
				return documents;
			}
            set
            {
				documents = value;
			}
        }
		private List<VehicleDocument> documents;
	}
}
