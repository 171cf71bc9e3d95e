/*
 * Holds one sub-service entry for a transport as plain settable properties; ForcedSellQuantity is
 * nullable, so it can be left without a value.
 */
using System;

namespace TorreRix.Engine.API.DispatchUser.Transports
{
    /// <summary>
    /// Transport sub-Service v1 Dto.
    /// </summary>
    public class TransportSubServiceDto
        : IDispatchApiDto
    {
        public int           TransportId       { get; set; }

        public Guid          Uid               { get; set; }

        public string        Code              { get; set; }

        public decimal?      ForcedSellQuantity { get; set; }
    }
}
