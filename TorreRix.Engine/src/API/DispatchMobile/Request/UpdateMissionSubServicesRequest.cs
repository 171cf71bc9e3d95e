using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    /// <summary>
    /// Petición para actualizar los subservicios de una <c>MISSION</c>.
    /// </summary>
    public class UpdateMissionSubServicesRequest : RequestTypeBase
    {
        /// <summary>
        /// Identificador interno (MissionId) o externo (TransportId) del fragmento de <c>MISSION</c> del
        /// que se desea actualizar la lista de subservicios.
        /// </summary>
        public int TransportId { get; set; }

        /// <summary>
        /// Lista de actualizaciones de los subservicios.
        /// </summary>
        public List<UpdateSubService> SubServicesUpdates { get; set; }
    }
}
