/*
 * Names an old and a new integer device id, plus a license, for replacing one device with another.
 */
namespace TorreRix.Engine.API.DispatchLegacyGeolocation.Request
{
    internal class ReplaceGeoDeviceParam
    {
        public int OldIdDevice
        {         
            get;
            set;
        }
      	
        public int NewIdDevice
        {         
            get;
            set;
        }

        public string License
        {         
            get;
            set;
        }

    }
}
