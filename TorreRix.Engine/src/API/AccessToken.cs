/*
 * Holds an access token with its refresh token, type and lifetime, and records in UTC when the
 * object was created.
 */
using System;

namespace TorreRix.Engine.API
{
    /// <summary>
    /// Access token object.
    /// </summary>
    public class AccessToken
    {
        #region Public Constructors

        /// <summary>
        /// Ctor of AccessToken.
        /// </summary>
        public AccessToken()
        {
            // This stamp marks when this object was built, not when the token was issued, and the
            // public setter can overwrite it.
            AccessGrantedDateUtc = DateTime.UtcNow;
        }

        #endregion

        #region Public Properties

        public DateTime AccessGrantedDateUtc { get; set; }

        public string access_token { get; set; }

        public int expires_in { get; set; }

        public string refresh_token { get; set; }

        public string token_type { get; set; }

        #endregion
    }
}
