/*
 * Base for most responses here, carrying a list of error strings and a ResponseStatus.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchWeb.Response
{
    class ResponseType
    {
        public List<string> Errors { get; set; }
        public ResponseStatus Status { get; set; }
    }
}
