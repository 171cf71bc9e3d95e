namespace TorreRix.Engine.API.DispatchMobile.Request
{
    /// <summary>
    /// Password travels as plain text, so instances should not be logged or persisted.
    /// </summary>
    public class Credential
    {
        /// <summary>
        /// License of the Executor
        /// </summary>
        public string License { get; set; }

        /// <summary>
        /// Login of the user
        /// </summary>
        public string Login { get; set; }

        /// <summary>
        /// Unciphered password of the user
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// IMEI of the device
        /// </summary>
        public string DeviceId { get; set; }

        /// <summary>
        /// Defaults to 0 when the client does not send a driver id.
        /// </summary>
        public int DriverId { get; set; }

        /// <summary>
        /// Language
        /// </summary>
        public string Lang { get; set; }

        /// <summary>
        /// Device type
        /// </summary>
        public int DeviceType { get; set; }

        /// <summary>
        /// Stored token
        /// </summary>
        public string SessionToken { get; set; }

        /// <summary>
        /// IMEI of the device
        /// </summary>
        public string DeviceIMEI { get; set; }
    }
}
