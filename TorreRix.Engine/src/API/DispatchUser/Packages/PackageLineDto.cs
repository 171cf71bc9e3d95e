namespace TorreRix.Engine.API.DispatchUser.Packages
{
    /// <summary>
    /// A Package Line DTO for a Dispatch User
    /// </summary>
    public class PackageLineDto : IDispatchApiDto
    {
        /// <summary>
        /// Package line Id
        /// </summary>
        public int PackageLineId { get; set; }

        /// <summary>
        /// Transport Id
        /// </summary>
        public int TransportId { get; set; }

        /// <summary>
        /// Package line Nature
        /// </summary>
        public string Nature { get; set; }

        /// <summary>
        /// Package line Quantity
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// Package line Dimension unit
        /// </summary>
        public string DimensionUnit { get; set; }

        /// <summary>
        /// Package line Height
        /// </summary>
        public decimal Height { get; set; }

        /// <summary>
        /// Package line Width
        /// </summary>
        public decimal Width { get; set; }

        /// <summary>
        /// Package line Length
        /// </summary>
        public decimal Length { get; set; }

        /// <summary>
        /// Package line Bar Code
        /// </summary>
        public string BarCode { get; set; }

        /// <summary>
        /// Package line Package
        /// </summary>
        public string PackageCode { get; set; }

        /// <summary>
        /// The package line sizes
        /// </summary>
        public CappedCollectionDto<PackageLineSizeDto> PackageSizes { get; set; }

        /// <summary>
        /// The package line references
        /// </summary>
        public CappedCollectionDto<PackageLineReferenceValueDto> References { get; set; }
    }
}
