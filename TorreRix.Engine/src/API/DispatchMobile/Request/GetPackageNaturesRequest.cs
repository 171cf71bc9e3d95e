/*
 * Carries the package nature ids to fetch, as a list of ints.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class GetPackageNaturesRequest : RequestType
    {
        public List<int> PackageNatureIds { get; set; }
    }
}
