/*
 * Plain data holder for a package nature sent through the dispatch API, bundling its settings with
 * nested lists of reference and bulk-size DTOs; it has no behaviour of its own.
 */
using TorreRix.Engine.API.DispatchUser.Packages;
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchUser.Packages
{
    public class PackageNatureV1Dto : IDispatchApiDto
    {
        public int Id { get; set; }
        public string Label { get; set; }
        public bool IsEnabled { get; set; }
        public decimal DefaultQuantity { get; set; }
        public string AgencyCode { get; set; }
        public bool IsOnlyOnePackageReferenceMandatory { get; set; }
        public List<PackageNatureReferenceV1Dto> References { get; set; }
        public List<PackageNatureBulkSizeV1Dto> BulkSizes { get; set; }
    }
}
