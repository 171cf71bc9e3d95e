/*
 * Holds the fields of one vehicle request: a vehicle code, an Immatriculation string, an optional
 * mileage and a ReturnVehicle flag, plus Credential from RequestType. Each property reads or
 * writes its field with no checks.
 */
namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class RequestSetVehicle : RequestType
    {
        public string VehicleCode
        {
            get
            {
                return this.vehicleCode;
            }
            set
            {
                this.vehicleCode = value;
            }
        }

        public string Immatriculation
        {
            get
            {
                return this.immatriculation;
            }
            set
            {
                this.immatriculation = value;
            }
        }

        public System.Nullable<int> Mileage
        {
            get
            {
                return this.mileage;
            }
            set
            {
                this.mileage = value;
            }
        }

        public bool ReturnVehicle
        {
            get
            {
                return this.returnVehicle;
            }
            set
            {
                this.returnVehicle = value;
            }
        }

        private string vehicleCode;
        private string immatriculation;
        /// <summary>
        /// Mileage is nullable, so an unset value reads null rather than 0. By contrast,
        /// returnVehicle is a plain bool that reads false until it is set.
        /// </summary>
        private System.Nullable<int> mileage;
        private bool returnVehicle;
    }
}
