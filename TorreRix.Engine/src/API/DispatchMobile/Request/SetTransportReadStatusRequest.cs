using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    /// <summary>
    /// Ws para modificar el estado de lectura de uno o más Transports.
    /// </summary>
    public class SetTransportReadStatusRequest : RequestTypeBase
    {
        /// <summary>
        /// Lista de las Transports a los que se quiere modificar el estado de lectura.
        /// </summary>
        public List<TransportReadInformation> TransportReadInformations { get; set; }
    }
}
