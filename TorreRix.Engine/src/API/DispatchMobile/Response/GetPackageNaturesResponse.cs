/*
 * Returns package natures as a list on a ResponseType.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Response
{
    internal class GetPackageNaturesResponse : ResponseType
    {
        /// <summary>
        /// After the base constructor runs, an empty list is created, so PackageNatures is not null
        /// unless the setter later assigns null.
        /// </summary>
        public GetPackageNaturesResponse()
            : base()
        {
            this.PackageNatures = new List<PackageNature>();
        }

        public List<PackageNature> PackageNatures
        {
            get
            {
				return packageNatures;
			}
            set
            {
				packageNatures = value;
			}
        }
		private List<PackageNature> packageNatures;
	}
}
