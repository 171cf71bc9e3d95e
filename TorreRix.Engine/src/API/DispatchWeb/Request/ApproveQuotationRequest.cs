using TorreRix.Engine;

namespace TorreRix.Engine.API.DispatchWeb.Request
{
  // Do not remove internal class or the public member will be exposed to the API
  // because of the explicit interface implementation of RequestType (IRequestType in 2016 version)
  internal class ApproveQuotationRequest: RequestType
  {
    public int QuoteId { get; set; }

    /// <summary>
    /// Both forced dates are optional objects; null means no forced pickup or delivery date
    /// accompanies the approval.
    /// </summary>
    public ApprovalForcedDateCondition ForcedPickupDate { get; set; }

    public ApprovalForcedDateCondition ForcedDeliveryDate { get; set; }

    public string OriginalOrdererCode { get; set; }
  }
}
