namespace TorreRix.Engine.API.DispatchUser.Packages
{
    /// <summary>
    /// A package nature suggestion dto
    /// </summary>
    public class PackageNatureSuggestionV1Dto : IDispatchApiDto
    {
        /// <summary>
        /// The package nature suggestion Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// The package nature suggestion label
        /// </summary>
        public string Label { get; set; }
    }
}
