using TorreRix.Engine;

namespace TorreRix.Engine.API.DispatchWeb.Request
{
  // Do not remove internal class or the public member will be exposed to the API
  // because of the explicit interface implementation of RequestType (IRequestType in 2016 version)
  internal class AutoCompleteStreetRequest: RequestType
  {
    #region Public properties

    public string Street { get; set; }

    public string PostalCode { get; set; }

    public string City { get; set; }

    public string Country { get; set; }

    /// <summary>
    /// A plain int with no default set here, so an omitted value arrives as zero.
    /// </summary>
    public int MaxResult { get; set; }

    #endregion
  }
}
