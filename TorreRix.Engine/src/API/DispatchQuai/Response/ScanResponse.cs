/*
 * Adds a transport list to the shared status, message and user fields.
 */
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchQuai.Response;

namespace TorreRix.Engine.API.DispatchQuai.Response
{
    class ScanResponse : PlatformScanResponseBase
    {
        public List<DispatchTransport> Transports { get; set; }
    }
}
