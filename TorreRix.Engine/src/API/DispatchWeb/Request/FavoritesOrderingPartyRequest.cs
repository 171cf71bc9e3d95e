using TorreRix.Engine;

namespace TorreRix.Engine.API.DispatchWeb.Request
{
  // Do not remove internal class or the public member will be exposed to the API
  // because of the explicit interface implementation of RequestType (IRequestType in 2016 version)
  internal class FavoritesOrderingPartyRequest: RequestType
  {
    /// <summary>
    /// Ordering party whose favourites are listed, identified by a string code.
    /// </summary>
    public string OrderingPartyCode { get; set; }
  }
}
