/*
 * Carries an air waybill and a loaded flag, each kept in a backing field behind a get/set property
 * that stores whatever it is given.
 */
#pragma warning disable 108 // Members that hide inherited members

using TorreRix.Engine.API.DispatchWeb;


namespace TorreRix.Engine.API.DispatchWeb
{
    public class TransportAirData
    {
        /// <summary>
        /// Starts false until a caller sets it.
        /// </summary>
        private bool _isLoaded = false;
        /// <summary>Is the Api Patch function used to set the values</summary>
        public bool IsLoaded
        {
            get { return _isLoaded; }
            set { _isLoaded = value; }
        }
        
        private AirWaybill _airWaybill;
        /// <summary>Air waybill</summary>
        public AirWaybill AirWaybill
        {
            get { return _airWaybill; }
            set { _airWaybill = value; }
        }
        
    }
}
