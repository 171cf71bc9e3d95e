using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    /// <summary>
    /// Request del tipo <c>SetApproachComputationState</c>.
    /// </summary>
    public class SetApproachComputationStateRequest : RequestTypeBase
    {
        /// <summary>
        /// Lista de identificadores de operación para los que se quiere cambiar el estado de cálculo
        /// de aproximaciones.
        /// </summary>
        public List<int> TransportIds { get; set; }

        /// <summary>
        /// El estado al que se desea cambiar el cálculo de aproximaciones.
        /// </summary>
        public bool State { get; set; }
    }
}
