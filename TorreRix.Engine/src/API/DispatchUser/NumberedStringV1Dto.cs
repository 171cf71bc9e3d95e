namespace TorreRix.Engine.API.DispatchUser
{
    /// <summary>
    /// A numbered string DTO
    /// </summary>
    public class NumberedStringV1Dto : IDispatchApiDto
    {
        /// <summary>
        /// The number
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// The string value
        /// </summary>
        public string Value { get; set; }
    }
}
