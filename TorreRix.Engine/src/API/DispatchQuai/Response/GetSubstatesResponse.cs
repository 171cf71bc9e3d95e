/*
 * Adds a substate list to the shared scan-platform response fields.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchQuai.Response
{
    class GetSubstatesResponse : PlatformScanResponseBase
    { 
        public List<DispatchSubstate> Substates{ get; set; }
    }
}
