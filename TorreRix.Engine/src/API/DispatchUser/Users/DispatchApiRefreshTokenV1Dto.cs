/*
 * Plain data carrier for a refresh token: its id, client id, client IP address, and issue and
 * expiry times named as UTC.
 */
using System;

namespace TorreRix.Engine.API.DispatchUser.Users
{
    public class DispatchApiRefreshTokenV1Dto : IDispatchApiDto
    {
        public string Id { get; set; }
        public string ClientId { get; set; }
        /// <summary>
        /// The UTC rule rests on the names only, because these setters neither check nor convert
        /// the DateTime Kind.
        /// </summary>
        public DateTime IssuedUtcDate { get; set; }
        public DateTime ExpiresUtcDate { get; set; }
        public string ClientIpAddress { get; set; }
    }
}
