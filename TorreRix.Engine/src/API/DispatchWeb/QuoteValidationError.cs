namespace TorreRix.Engine.API.DispatchWeb
{
  /// <summary>
  /// Result of validating a quote, with None at zero for success; members line up value for value
  /// with QuotationApprovalError, differing only in names.
  /// </summary>
  public enum QuoteValidationError
  {
    None,
    UnexpectedError,
    PickupDateExpired,
    DeliveryDateExpired,
    ServiceIsNotAllowedForSelectedPickupDate,
    UnableToSave,
    UnableToLoadQuotation,
    QuoteValidationIsImpossibleOnAnArchivedQuotation,
    ZeroPricedMissionEntryNotAllowed,
    DurationLessMissionEntryNotAllowed,
    QuoteValidationUnauthorized,
    BadLoginPassword,
    InternalErrorProcessingServiceFiles,
    MissingServiceFiles,
  }
}
