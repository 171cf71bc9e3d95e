namespace TorreRix.Engine
{
    /// <summary>
    /// What a driver's sign-in asks for besides the driver (Authenticate's options); the driver's
    /// session keeps them for a later offline sign-in.
    /// </summary>
    public sealed class DriverAuthenticationOptions
    {
        public bool LoadAgencyOrSubcontractorIdAddress { get; set; }

        public bool LoadAgencyOrSubcontractorAddress { get; set; }

        public bool LoadDriverPicture { get; set; }

        public string Language { get; set; }
    }
}
