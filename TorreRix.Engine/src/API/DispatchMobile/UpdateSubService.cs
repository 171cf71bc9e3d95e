/*
 * Update payload for a sub-service, holding its Guid string, code, label and unit code. Each
 * quantity is paired with its own Force flag, and unlike SubService both quantities are decimal.
 */
namespace TorreRix.Engine.API.DispatchMobile {
    public class UpdateSubService {
        public string Guid { get; set; }

        public string Code { get; set; }

        public string Label { get; set; }

        public string UnitCode { get; set; }

        public bool ForceBuyingQuantity { get; set; }

        public decimal BuyingQuantity { get; set; }

        public bool ForceSellingQuantity { get; set; }

        public decimal SellingQuantity { get; set; }
    }
}
