using System;
using TorreRix.Engine.Tools;

namespace TorreRix.Engine.Controllers.API
{
    /// <summary>
    /// Relay access token together with the time it was last refreshed.
    /// </summary>
    public class AzureRelaySession
    {
        public AzureRelaySession()
        {
            SetDefaultValues();
        }
        
        public void SetDefaultValues()
        {
            // Only an unset (default) time is replaced, so a value already set is kept. The epoch
            // acts as "never refreshed".
            if (LastTokenUpdateUtc == default)
                LastTokenUpdateUtc = DateTimeTools.UnixEpoch;
        }
        
        /// <summary>
        /// Gets or sets the last time the token was updated.
        /// </summary>
        public DateTime LastTokenUpdateUtc { get; set; }

        /// <summary>
        /// Gets or sets the azure relay token.
        /// </summary>
        public string Token { get; set; }
    }
}
