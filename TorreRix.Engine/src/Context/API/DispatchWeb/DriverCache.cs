namespace TorreRix.Engine.Context.API.DispatchWeb
{
    /// <summary>
    /// Cached driver contact details and photo. All members may be null when unset.
    /// </summary>
    public class DriverCache
    {
        /// <summary>
        /// Gets or sets the driver code.
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// Gets or sets the driver's name.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the driver's phone Number 1.
        /// </summary>
        public string PhoneNumber1 { get; set; }
        /// <summary>
        /// Gets or sets the driver's phone Number 2.
        /// </summary>
        public string PhoneNumber2 { get; set; }
        /// <summary>
        /// Gets or sets the driver's phone Number 3.
        /// </summary>
        public string PhoneNumber3 { get; set; }
        /// <summary>
        /// Gets or sets the driver's photo.
        /// </summary>
        public byte[] Photo { get; set; }
    }
}
