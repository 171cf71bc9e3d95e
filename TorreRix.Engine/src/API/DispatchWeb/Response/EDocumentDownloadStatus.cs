namespace TorreRix.Engine.API.DispatchWeb.Response
{
  /// <summary>
  /// Document download states; no member has zero, so a default value matches none of these names.
  /// </summary>
  public enum EDocumentDownloadStatus
  {
    InternalError = -1,
    DocumentIsDownloadingFromCarrier = 1,
    PendingDocumentDownloadFromSubcontractor = 2,
    PendingSubcontractorAssignment = 3,
  }
}
