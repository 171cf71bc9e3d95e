namespace TorreRix.DocumentScanner.Android
{
    public sealed partial class DocumentScannerView
    {
        /// <summary>
        /// The method name reported when a preview frame fails.
        /// </summary>
        private const string ERROR_DSV_ONPREVIEWFRAME_LISTENER = nameof(OnPreviewFrame);
    }
}
