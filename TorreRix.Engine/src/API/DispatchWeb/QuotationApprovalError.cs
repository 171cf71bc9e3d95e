namespace TorreRix.Engine.API.DispatchWeb
{
  /// <summary>
  /// Result of approving a quotation, with None at zero for success; members line up value for
  /// value with QuoteValidationError, differing only in names.
  /// </summary>
  public enum QuotationApprovalError
  {
    None,
    UnexpectedError,
    PickupDateExpired,
    DeliveryDateExpired,
    ServiceIsNotAllowedForSelectedPickupDate,
    UnableToSave,
    UnableToLoadQuotation,
    MissionApprovalIsImpossibleOnAnArchivedQuotation,
    ZeroPricedMissionEntryNotAllowed,
    DurationLessMissionEntryNotAllowed,
    QuotationApprovalUnauthorized,
    BadLoginPassword,
    InternalErrorProcessingServiceFiles,
    MissingServiceFiles,
  }
}
