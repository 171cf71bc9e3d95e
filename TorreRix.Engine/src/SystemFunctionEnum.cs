/*
 * Names device or system functions, numbered implicitly from Unknown at 0 to ConvertImageToPdf at
 * 12.
 */
namespace TorreRix.Engine
{
    public enum SystemFunctionEnum
    {
        Unknown,
        ReadBarcode,
        SendEmail,
        PhoneCall,
        EnableGpsDevice,
        InstallApp,
        VocalSynthesis,
        OpenFileWithDefaultApp,
        ToggleMenu,
        OpenLinkWithDefaultApp,
        FlashLight,
        RemoteScanDocument,
        ConvertImageToPdf
    }
}
