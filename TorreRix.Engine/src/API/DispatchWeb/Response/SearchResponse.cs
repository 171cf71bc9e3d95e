/*
 * Response returning a list of Shipment items, with pagination details held in a
 * ListPaginationResult.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchWeb.Response
{
    class SearchResponse : ResponseType
    {
        public List<Shipment> ShipmentList { get; set; }
        public ListPaginationResult Pagination { get; set; }
    }
}
