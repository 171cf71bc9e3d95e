/*
 * Shared base shape for store responses: a success flag, a status, a message meant for display and
 * a list of error strings.
 */
using System.Collections.Generic;
using TorreRix.Api.Errors;
using TorreRix.Engine.API.DispatchMission.DispatchQueue;
using TorreRix.Engine.API.DispatchUser.Addresses.Cities;

namespace TorreRix.Engine.API.DispatchStore.Response
{
    internal class StoreBaseResponse
    {
        /// <summary>
        /// A new response starts out as failed with an empty, non-null error list, so callers can
        /// add errors right away; Success must be set to true explicitly, and Status keeps its enum
        /// default until assigned.
        /// </summary>
        public StoreBaseResponse()
        {
            ErrorList = new List<string>();
            Success = false;
        }

        public bool Success { get; set; }
        public ResponseStatus Status { get; set; }
        public string UserFriendlyErrorMessage { get; set; }
        public List<string> ErrorList { get; set; }
    }
}
