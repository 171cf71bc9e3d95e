/*
 * Names the reference a barcode value stands for, numbered from 0.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public enum BarcodeRefEnum
    {
        MissionId = 0, 
        Ref1 = 1, 
        Ref2 = 2, 
        Ref3 = 3,
        AdressId = 4,
        PackageBarcode = 5
    }
}
