namespace TorreRix.Engine.API.DispatchMobile.Request
{
    /// <summary>
    /// Ws de actualización de vehículo del <c>Transport</c>.
    /// </summary>
    public class SetTransportVehicleRequest : RequestTypeBase
    {
        /// <summary>
        /// Identificador de la operación a la que se le quiere asignar un vehículo.
        /// </summary>
        public int TransportId { get; set; }

        /// <summary>
        /// Indica si los campos que informan del vehículo tienen que modificarse o no. Si se indica <c>false</c>,
        /// los valores asociados a estos campos se ignoran.
        /// </summary>
        public bool ChangeVehicle { get; set; }

        /// <summary>
        /// Campo que informa del código del vehículo que se desea asignar.
        /// </summary>
        public string VehicleCode { get; set; }

        /// <summary>
        /// Campo que informa del matrícula del vehículo al que se desea asignar.
        /// </summary>
        public string VehicleRegistration { get; set; }

        /// <summary>
        /// Indica si los campos que informan del remolque tienen que modificarse o no. Si se indica <c>false</c>,
        /// los valores asociados a estod campos se ignoran.
        /// </summary>
        public bool ChangeTrailer { get; set; }

        /// <summary>
        /// Campo que informa del código del remolque que se desea asignar.
        /// </summary>
        public string TrailerCode { get; set; }

        /// <summary>
        /// Campo que informa del matrícula del remolque que se desa asignar.
        /// </summary>
        public string TrailerRegistration { get; set; }

        /// <summary>
        /// Campo que indica si el usuario desea borrar el remolque para el transporte indicado.
        /// Solo se utiliza si <c>ChangeVehicle</c> es <c>true</c> y <c>TrailerCode</c> y
        /// <c>TrailerRegistration</c> están vacíos. Si este campo es <c>false</c> y hay un trailer asignado,
        /// en este se mantiene. Si x no x tiene trailer y no informan dichos campos, el transporte queda sin trailer.
        /// En caso que no se informe la matrícula y el codigo y vaya informado a true trailers-removeExistingTrailer,
        /// se eliminará los trailer para el transporte indicado
        /// </summary>
        public bool PreserveExistingTrailer { get; set; }

        /// <summary>
        /// Indica si el campo de matrícula de conductor tiene que modificarse o no. Si se indica <c>false</c>,
        /// el valor asociado al campo se ignora.
        /// </summary>
        public bool ChangeHandler { get; set; }

        /// <summary>
        /// Informa de la matrícula de empleado del conductor.
        /// </summary>
        public string HandlerCode { get; set; }

        /// <summary>
        /// Identificador externo del conductor que se desea asignar a la operación. Si el valor es 0,
        /// el valor se omite.
        /// </summary>
        public int HandlerId { get; set; }
    }
}
