/*
 * Groups a list of transport identifiers under a label; the list is null until a caller assigns
 * one.
 */
using System.Collections.Generic;
using TorreRix.Engine.Core.Types;
using TorreRix.Engine.Core.Types.DispatchMobile;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class CreateLinehaulRequest : RequestTypeBase
    {
        public List<int> TransportIds { get; set; }
        public string Label { get; set; }
    }
}
