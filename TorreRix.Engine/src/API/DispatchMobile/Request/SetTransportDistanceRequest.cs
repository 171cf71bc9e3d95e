namespace TorreRix.Engine.API.DispatchMobile.Request
{
    /// <summary>
    /// Ws de modificación de kilómetros en el fragment/s del Transport indicado.
    /// </summary>
    public class SetTransportDistanceRequest : RequestTypeBase
    {
        /// <summary>
        /// Identificador externo de la operación.
        /// </summary>
        public int TransportId { get; set; }

        /// <summary>
        /// Kilómetros (distancia) a asignar en los <c>Fragments</c> del <c>Transport</c>.
        /// </summary>
        public decimal Distance { get; set; }
    }
}
