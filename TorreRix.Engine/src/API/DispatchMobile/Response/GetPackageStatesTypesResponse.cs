/*
 * Returns package states as a list on a ResponseType.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Response
{
    internal class GetPackageStatesTypesResponse : ResponseType
    {
        /// <summary>
        /// Starts PackageStates as an empty list rather than null; the setter can still replace it,
        /// null included.
        /// </summary>
        public GetPackageStatesTypesResponse()
            : base()
        {
            this.PackageStates = new List<PackageState>();
        }

        public List<PackageState> PackageStates
        {
            get
            {
				return packageStates;
			}
            set
            {
				packageStates = value;
			}
        }
		private List<PackageState> packageStates;
	}
}
