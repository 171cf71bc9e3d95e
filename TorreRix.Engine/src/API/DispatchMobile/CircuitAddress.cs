using System.Collections.Generic;
using TorreRix.Engine.API.DispatchMobile;

namespace TorreRix.Engine.API.DispatchMobile
{
    /// <summary>
    /// Route address extended with the customers affected when it is validated.
    /// </summary>
    public class CircuitAddress : Address
    {
        /// <summary>
        /// Codes clients des clients impactés lors de la validation
        /// </summary>
        public List<string> CustomerCodes { get; set; }
    }
}
