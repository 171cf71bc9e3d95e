/*
 * Pairs a list of transports, held as Mission objects, with a PaginationResult on a
 * ResponseTypeBase; both start null.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Response
{
    internal class GetTransportsResponse : ResponseTypeBase
    {
        public List<Mission> Transports
        {
            get
            {
				return transports;
			}
            set
            {
				transports = value;
			}
        }
        /// <summary>
        /// Assigned separately from Transports; no code here keeps the two in step.
        /// </summary>
        public PaginationResult Pagination
        {
            get
            {
				return pagination;
			}
            set
            {
				pagination = value;
			}
        }
		private List<Mission> transports; private PaginationResult pagination;
	}
}
