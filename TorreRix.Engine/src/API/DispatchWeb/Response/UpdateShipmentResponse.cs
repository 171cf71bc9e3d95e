/*
 * Response carrying a Shipment, a ReturnShipment and two double totals, one with taxes and one
 * without.
 */
namespace TorreRix.Engine.API.DispatchWeb.Response
{
    class UpdateShipmentResponse : ResponseType
    {
        public Shipment Shipment { get; set; }
        public Shipment ReturnShipment { get; set; }
        public double TotalAmountWithTaxes { get; set; }
        public double TotalAmountWithoutTaxes { get; set; }
    }
}
