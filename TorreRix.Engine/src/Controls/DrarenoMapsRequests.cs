using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine;
using TorreRix.Engine.Actions;
using TorreRix.Engine.API.DispatchMaps.Request;
using TorreRix.Engine.API.DispatchMaps.Response;
using TorreRix.Engine.Core;
using TorreRix.Engine.ViewModels.Mutualized;
using Maps = TorreRix.Engine.API.DispatchMaps;

/// <summary>
/// The map server's geography calls (Options.DrarenoMaps.DrarenoMapsUrl + the route of the DTO's
/// name, JSON POST): reverse geocoding and itineraries. Each request carries the token of the last
/// authentication (RequestHandlers), else the workflow's DrarenoMapsToken.
/// </summary>
internal static partial class AddressTypeFilters
{
    /// <summary>
    /// The address at a point (source: the cartography asked for).
    /// </summary>
    internal static WorkflowResponse<TorreRix.Engine.API.DispatchMobile.Address> ReverseGeocode(FlowNumeric latitude, FlowNumeric longitude, CartographySourceEnum source, WorkflowContext context)
    {
        var request = RequestHandlers.Prepare(new ReverseGeocodeRequest { Point = new Maps.Coordinates { X = (double)longitude, Y = (double)latitude } }, source, context);
        var response = RequestHandlers.Send<ReverseGeocodeResponse>(request, typeof(ReverseGeocodeRequest), context);
        if (!response.Succeeded)
            return new WorkflowResponse<TorreRix.Engine.API.DispatchMobile.Address>(response) { Succeeded = false };
        var found = response.Data.AddressDetails;
        return new WorkflowResponse<TorreRix.Engine.API.DispatchMobile.Address>
        {
            Succeeded = true,
            Data = found == null ? null : new TorreRix.Engine.API.DispatchMobile.Address
            {
                StreetNumber = found.StreetNumber,
                Street = found.Street,
                ZipCode = found.PostalCode,
                City = found.City,
                Country = found.Country,
                AddressExternalCode = found.ExternalId,
                Latitude = found.Coordinates != null ? found.Coordinates.Y : (double)latitude,
                Longitude = found.Coordinates != null ? found.Coordinates.X : (double)longitude
            }
        };
    }

    /// <summary>
    /// Distances, durations and (withRoutePoints) the route's points between the addresses, in
    /// their order; downloadTrace asks for the trace too.
    /// </summary>
    internal static WorkflowResponse<ItineraryDetailedInformationsResponse> RequestGetItineraryDetailedInformations(List<MutualizedAddressViewModel> addresses, bool withRoutePoints, bool downloadTrace, WorkflowContext context)
    {
        var request = RequestHandlers.Prepare(new ItineraryRequest
        {
            Addresses = (addresses ?? new List<MutualizedAddressViewModel>()).Where(item => item != null).Select(item => new Maps.Address
            {
                StreetNumber = item.StreetNumber,
                Street = item.StreetName,
                PostalCode = item.ZipCode,
                City = item.City,
                Country = item.Country,
                ExternalId = item.ExternalAddressCode,
                Coordinates = new Maps.Coordinates { X = (double)item.Longitude, Y = (double)item.Latitude }
            }).ToList(),
            WithRoutePoint = withRoutePoints,
            DownloadTrace = downloadTrace
        }, CartographySourceEnum.DrarenoMaps, context);
        return RequestHandlers.Send<ItineraryDetailedInformationsResponse>(request, typeof(ItineraryDetailedInformationsResponse), context);
    }

    /// <summary>
    /// The map server's addresses matching a typed text (at most maxResults, in the first of the
    /// countries given), best first.
    /// </summary>
    internal static WorkflowResponse<MatchAddressResponse> HereGeocoderSearch(string text, List<string> iso3, int maxResults, WorkflowContext context)
    {
        var request = RequestHandlers.Prepare(new GetMatchAddressRequest
        {
            maxResults = maxResults > 0 ? (uint)maxResults : 1u,
            sourceAddress = new Maps.Address { Street = text, Country = iso3 == null ? null : iso3.FirstOrDefault() }
        }, CartographySourceEnum.DrarenoMaps, context);
        return RequestHandlers.Send<MatchAddressResponse>(request, typeof(MatchAddressResponse), context);
    }

    /// <summary>
    /// A typed address validated by the map server's matching (source: the cartography asked for):
    /// its best match (else the first scored address); no match is a refusal.
    /// </summary>
    internal static WorkflowResponse<MutualizedAddressViewModel> CheckAddressHere(string text, CartographySourceEnum source, WorkflowContext context)
    {
        var request = RequestHandlers.Prepare(new GetMatchAddressRequest { maxResults = 1u, sourceAddress = new Maps.Address { Street = text } }, source, context);
        var response = RequestHandlers.Send<MatchAddressResponse>(request, typeof(MatchAddressResponse), context);
        if (!response.Succeeded)
            return new WorkflowResponse<MutualizedAddressViewModel>(response) { Succeeded = false };
        var found = response.Data.BestMatch ?? (response.Data.ScoredAddresses ?? new List<Maps.ScoredAddress>()).FirstOrDefault();
        if (found == null)
            return new WorkflowResponse<MutualizedAddressViewModel> { Succeeded = false, UserFriendlyErrorMessage = string.Format(System.Globalization.CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("{0} invalide.", context), EmbeddedLocalization.GetBusinessObjectTranslation(ElementMetierEnum.UneAdresse, context)) };
        return new WorkflowResponse<MutualizedAddressViewModel>
        {
            Succeeded = true,
            Data = new MutualizedAddressViewModel(new TorreRix.Engine.API.DispatchMobile.Address
            {
                StreetNumber = found.StreetNumber,
                Street = found.Street,
                ZipCode = found.PostalCode,
                City = found.City,
                Country = found.Country,
                AddressExternalCode = found.ExternalId,
                Latitude = found.Coordinates != null ? found.Coordinates.Y : 0d,
                Longitude = found.Coordinates != null ? found.Coordinates.X : 0d
            }, context)
        };
    }
}

/// <summary>
/// Authentication on the map server and the sending of geography requests.
/// </summary>
internal sealed class RequestHandlers
{
    private static string token;

    /// <summary>
    /// Authenticates with the workflow's DrarenoMapsToken; the token the server gives is kept for
    /// the next requests. A refusal is returned as it is.
    /// </summary>
    internal IWorkflowResponse RequestAuthentify(WorkflowContext context)
    {
        var request = new GeographyRequest { Token = context.Engine.Options.DrarenoMaps.DrarenoMapsToken, Source = CartographySourceEnum.DrarenoMaps.ToString() };
        var response = Send<AuthentifyResponse>(request, typeof(AuthentifyResponse), context);
        if (response.Succeeded)
            token = response.Data.Token;
        return response;
    }

    internal static T Prepare<T>(T request, CartographySourceEnum source, WorkflowContext context) where T : GeographyRequest
    {
        request.Token = token ?? context.Engine.Options.DrarenoMaps.DrarenoMapsToken;
        request.Source = source.ToString();
        return request;
    }

    /// <summary>
    /// A status other than OK (or no answer) is the server's refusal, with its errors as message.
    /// </summary>
    internal static WorkflowResponse<T> Send<T>(object request, System.Type routeType, WorkflowContext context) where T : GeographyResponse
    {
        var response = DispatchApiRoutes.Send<T>(RequestApiDestinationEnum.DrarenoMaps, request, routeType, false, context);
        if (response.Succeeded && (response.Data == null || response.Data.Status != Maps.GeographyResponseStatus.OK))
        {
            return new WorkflowResponse<T>
            {
                Succeeded = false,
                IsServerError = true,
                IsBadCredentialError = response.Data != null && response.Data.Status == Maps.GeographyResponseStatus.Unauthorized,
                Error = response.Data?.Error,
                UserFriendlyErrorMessage = response.Data?.Errors == null ? response.Data?.Status.ToString() : string.Join("\n", response.Data.Errors),
                ApiResponse = response.ApiResponse
            };
        }
        return response;
    }
}
