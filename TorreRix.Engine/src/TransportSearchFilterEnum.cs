/*
 * Transport search keys, with the same names and values as ScanSearchReferenceEnum: Undefined 0
 * through Receipt 7.
 */
namespace TorreRix.Engine
{
    public enum TransportSearchFilterEnum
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
