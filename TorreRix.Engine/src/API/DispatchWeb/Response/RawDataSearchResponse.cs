/*
 * Paged response whose rows are untyped dictionaries keyed by string, carrying both a page number
 * and a page count.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchWeb.Response
{
    class RawDataSearchResponse : ResponseType
    {
        public List<Dictionary<string, object>> Data { get; set; }
        public int PageNumber { get; set; }
        public int PageCount { get; set; }
    }
}
