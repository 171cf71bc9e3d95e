/*
 * Base for scan requests. It carries credentials, a debug flag and a reserved string, and
 * ScanRequest inherits all three. With no access modifier the class is internal, so only code in
 * this assembly can use it.
 */
namespace TorreRix.Engine.API.DispatchQuai.Request
{
    class PlatformScanRequestBase
    {
        #region Member variables

        /// <summary>
        /// Null until assigned; this class does not check that it is set.
        /// </summary>
        private DispatchCredentials mCredentials;
        /// <summary>
        /// Defaults to false when never set.
        /// </summary>
        private bool mEnableDebugMode;
        private string mReserved;

        #endregion

        #region Public properties

        public DispatchCredentials Credentials
        {
            get
            {
                return mCredentials;
            }
            set
            {
                mCredentials = value;
            }
        }

        public bool EnableDebugMode
        {
            get
            {
                return mEnableDebugMode;
            }
            set
            {
                mEnableDebugMode = value;
            }
        }

        public string Reserved
        {
            get
            {
                return mReserved;
            }
            set
            {
                mReserved = value;
            }
        }

        #endregion
    }
}
