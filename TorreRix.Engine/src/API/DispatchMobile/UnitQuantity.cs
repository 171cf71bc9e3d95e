/*
 * Quantity paired with the code of its unit.
 */
namespace TorreRix.Engine.API.DispatchMobile {
    public class UnitQuantity {
        public string UnitCode { get; set; }

        public double Quantity { get; set; }
    }
}
