/*
 * Describes an issued refresh token by its id, client, issue and expiry times, and the client's IP
 * address.
 */
using System;

namespace TorreRix.Engine.API.DispatchOrderer
{
    // Similar to RefreshToken.
    public class RefreshTokenV1Dto
    {
        public string Id { get; set; }
        public string ClientId { get; set; }
        /// <summary>
        /// The names call these values UTC, but DateTime does not enforce that kind.
        /// </summary>
        public DateTime IssuedUtcDate { get; set; }
        public DateTime ExpiresUtcDate { get; set; }
        public string ClientIpAddress { get; set; }
    }
}
