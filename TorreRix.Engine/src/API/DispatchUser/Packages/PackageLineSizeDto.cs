namespace TorreRix.Engine.API.DispatchUser.Packages
{
    /// <summary>
    /// A Package Line Size DTO for a Dispatch user
    /// </summary>
    public class PackageLineSizeDto : IDispatchApiDto
    {
        /// <summary>
        /// The package line Id
        /// </summary>
        public int PackageLineId { get; set; }

        /// <summary>
        /// The Size unit code
        /// </summary>
        public string UnitCode { get; set; }

        /// <summary>
        /// The package line size value
        /// </summary>
        public decimal Value { get; set; }

        /// <summary>
        /// A value indicating if the line is a volume line total value
        /// </summary>
        public bool IsVolumeLineTotalValue { get; set; }

        /// <summary>
        /// A value indicating if the line is an equivalence enabled
        /// </summary>
        public bool IsEquivalenceEnabled { get; set; }
    }
}
