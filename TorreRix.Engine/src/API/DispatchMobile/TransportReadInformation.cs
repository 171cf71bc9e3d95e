/*
 * Pairs a transport id with its UTC read time, null when unset.
 */
using System;

namespace TorreRix.Engine.API.DispatchMobile {
    public class TransportReadInformation {
        public int TransportId { get; set; }

        public DateTime? TransportReadDateUtc { get; set; }
    }
}
