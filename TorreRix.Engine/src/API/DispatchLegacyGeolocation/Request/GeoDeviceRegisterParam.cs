/*
 * Groups the seven string fields sent to register a terminal under a license, including call and
 * SIM numbers, terminal type, platform and a label. Every member is a plain auto-property, so
 * nothing here checks length, format or null.
 */
namespace TorreRix.Engine.API.DispatchLegacyGeolocation.Request
{
    internal class GeoDeviceRegisterParam
    {
        public string ConstructorDeviceId
        {
            get;
            set;
        }

        public string License
        {
            get;
            set;
        }

        public string CallNumber
        {
            get;
            set;
        }

        public string SIMNumber
        {
            get ;
            set ;
        }

        public string TerminalType
        {
            get;
            set;
        }

        /// <summary>
        /// ios ou Android
        /// </summary>
        public string Platform
        {
            get;
            set;
        }

        public string Label
        {
            get;
            set;
        }
    }
}
