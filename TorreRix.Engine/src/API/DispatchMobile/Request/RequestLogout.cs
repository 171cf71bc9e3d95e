/*
 * Carries a logout request with a single flag, DetachGeoDevice, which a new instance sets to true.
 */
namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class RequestLogout : RequestType
    {
        bool _DetachGeoDevice = true;
        public bool DetachGeoDevice
        {
            get { return _DetachGeoDevice; }
            set { _DetachGeoDevice = value; }
        }
    }
}
