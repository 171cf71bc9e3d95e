/*
 * Reference kind for a scan search; Undefined is 0 and the rest follow implicitly up to Receipt at
 * 7.
 */
namespace TorreRix.Engine.API.DispatchQuai
{
    public enum ScanSearchReferenceEnum
    {
        Undefined = 0,
        FirstReference,
        SecondReference,
        ThirdReference,
        MissionNumber,
        TransportNumber,
        PackageBarcode,
        Receipt
    }
}
