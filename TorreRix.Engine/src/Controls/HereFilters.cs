using System.Collections.Generic;
using System.Linq;
using System.Text;
using TorreRix.Engine.API.DispatchMaps;
using TorreRix.Engine.API.DispatchMaps.Response;
using TorreRix.Engine.API.Here.Response;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.API.Here.Response
{
    /// <summary>
    /// Suggestions for a typed address text.
    /// </summary>
    internal class HereAutocompleteResponse
    {
        public List<HereSuggestion> suggestions { get; set; }
    }

    /// <summary>
    /// One suggested address: its text and its country code.
    /// </summary>
    internal class HereSuggestion
    {
        public string label { get; set; }

        public string countryCode { get; set; }
    }
}

namespace TorreRix.Engine.Base
{
    /// <summary>
    /// The address text box's geocoder, over this version's only address matching: the map server's
    /// MatchAddress (AddressTypeFilters.HereGeocoderSearch). Its requests are sent without wait screen
    /// (RequestHandlers.Send), and MatchAddress takes no point: GeocodeLocation is not sent.
    /// </summary>
    internal static class HereFilters
    {
        internal sealed class HereSuggestionState
        {
            public string Text { get; set; }

            public List<string> Iso3 { get; set; }

            public int MaxSuggestion { get; set; }

            public RangeBounds GeocodeLocation { get; set; }

            internal sealed class RangeBounds
            {
                public FlowNumeric Latitude { get; set; }

                public FlowNumeric Longitude { get; set; }

                public int RadiusInMeter { get; set; }
            }
        }

        /// <summary>
        /// The addresses matching the state's text, best first, each as "1 Rue X, 75001 Paris, France"
        /// with its country.
        /// </summary>
        internal static WorkflowResponse<HereAutocompleteResponse> HereGeocoderAuto(HereSuggestionState state, bool autoWaitScreen, WorkflowContext workflowContext)
        {
            var response = HereGeocoderSearch(state.Text, state.Iso3, state.MaxSuggestion, autoWaitScreen, workflowContext);
            if (!response.Succeeded)
                return new WorkflowResponse<HereAutocompleteResponse>(response) { Succeeded = false };
            return new WorkflowResponse<HereAutocompleteResponse>
            {
                Succeeded = true,
                Data = new HereAutocompleteResponse { suggestions = (response.Data.ScoredAddresses ?? new List<ScoredAddress>()).Select(item => new HereSuggestion { label = GetLabel(item), countryCode = item.Country }).ToList() }
            };
        }

        internal static WorkflowResponse<MatchAddressResponse> HereGeocoderSearch(string text, List<string> iso3, int maxResults, bool autoWaitScreen, WorkflowContext workflowContext)
        {
            return AddressTypeFilters.HereGeocoderSearch(text, iso3, maxResults, workflowContext);
        }

        private static string GetLabel(ScoredAddress address)
        {
            var stringBuilder = new StringBuilder();
            if (!address.StreetNumber.IsNullOrWhiteSpace())
                stringBuilder.Append(address.StreetNumber).Append(' ');
            if (!address.Street.IsNullOrWhiteSpace())
                stringBuilder.Append(address.Street).Append(", ");
            if (!address.PostalCode.IsNullOrWhiteSpace())
                stringBuilder.Append(address.PostalCode).Append(' ');
            if (!address.City.IsNullOrWhiteSpace())
                stringBuilder.Append(address.City).Append(", ");
            if (!address.Country.IsNullOrWhiteSpace())
                stringBuilder.Append(address.Country);
            return stringBuilder.ToString();
        }
    }
}
