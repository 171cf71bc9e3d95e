/*
 * Response pairing a DownloadGuid string with an EDocumentDownloadStatus, plus inherited Errors
 * and Status.
 */
namespace TorreRix.Engine.API.DispatchWeb.Response
{
    class InitOrderReportGenerationResponse : ResponseType
    {
        public string DownloadGuid { get; set; }
        public EDocumentDownloadStatus DocumentDownloadStatus { get; set; }
    }
}
