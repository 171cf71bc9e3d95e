/*
 * Carries an IdOT, a barcode configuration id and the barcode string.
 */
namespace TorreRix.Engine.Interfaces.DispatchMobile
{
    public interface ITransportRequest
    {
        int IdOT { get; set; }

        int BarcodeConfigurationId { get; set; }

        string Barcode { get; set; }
    }
}
