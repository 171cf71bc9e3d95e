/*
 * Address autocomplete box that fetches suggestions from one of two cartography services and
 * validates a picked address. QuerySuggestion builds a country filter from the tag-replaced
 * Iso3CountryCodes, sends the text to the fetcher chosen by CartographerForAutocompletion, and
 * stores the resulting list in lastSuggestions. FillContext then checks the picked item's text,
 * retrying once with another source, and writes the validated address into the workflow context.
 * Check refuses incomplete or disallowed settings before the base checks run.
 * PreloadAutocompleteComponent sends throwaway requests so the services are ready before real
 * input arrives.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMaps;
using TorreRix.Engine.API.DispatchMaps.Response;
using TorreRix.Engine.API.Here;
using TorreRix.Engine.API.Here.Response;
using TorreRix.Engine.Controllers;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.Mutualized;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Base;
using TorreRix.Engine.Core.Enums;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Interfaces.Controls;
using TorreRix.Engine.Properties;
using TorreRix.Engine.Tools;
using System.Collections.Generic;

namespace TorreRix.Engine.Controls
{
    /// <summary>
    /// The geocoding output enum is named to the XML serializer with this class because
    /// GeocodingOutput is written as an XML attribute.
    /// </summary>
    [XmlInclude(typeof(Geocode.DestinationGeocodageEnum))]
    public abstract class AddressTextBoxAbstract : AutocompleteBaseAbstract
    {
        /// <summary>
        /// Country codes are separated by the ¤ character.
        /// </summary>
        private const string DefaultIso3CountryCodes = "FRA¤BEL¤DEU¤ITA¤ESP¤MCO¤AND¤CHE¤LUX";
        private const string TestAddress = "1 Rue de l'Exemple, 75001 Paris, France";

        /// <summary>
        /// A positive radius makes GetSuggestionsFromHereApi ask for the device position; the
        /// constructor leaves it at zero, so location lookup starts off.
        /// </summary>
        private int _radiusInMeter;

        /// <summary>
        /// Tag-replaced and split in QuerySuggestion; when the result is blank, the second value
        /// given to FirstNonBlank is used instead.
        /// </summary>
        private string _iso3CountryCodes;

        /// <summary>
        /// The autocompletion source picks the fetcher in QuerySuggestion, and the validation
        /// source drives the first CheckAddressHere attempt in FillContext; the constructor sets
        /// both to Here.
        /// </summary>
        private CartographySourceEnum _cartographerForAutocompletion;
        private CartographySourceEnum _cartographerForValidation;

        /// <summary>
        /// Passed to Geocode.ApplyDestinationContext to choose how the validated address is
        /// written; Check fails while it still holds the enum default.
        /// </summary>
        private Geocode.DestinationGeocodageEnum _geocodingOutput;

        [XmlAttribute]
        public int RadiusInMeter
        {
            get => _radiusInMeter;
            set => _radiusInMeter = value;
        }

        [XmlAttribute]
        public string Iso3CountryCodes
        {
            get => _iso3CountryCodes;
            set => _iso3CountryCodes = value;
        }

        [XmlAttribute]
        public CartographySourceEnum CartographerForAutocompletion
        {
            get { return _cartographerForAutocompletion; }
            set { _cartographerForAutocompletion = value; }
        }

        [XmlAttribute]
        public CartographySourceEnum CartographerForValidation
        {
            get { return _cartographerForValidation; }
            set { _cartographerForValidation = value; }
        }

        [XmlAttribute]
        public Geocode.DestinationGeocodageEnum GeocodingOutput
        {
            get { return _geocodingOutput; }
            set { _geocodingOutput = value; }
        }

        /// <summary>
        /// Both sources start as Here, so Check does not enter its DrarenoMaps branch, but
        /// GeocodingOutput is not set here and must still be given for Check to pass.
        /// </summary>
        protected AddressTextBoxAbstract()
        {
            this.CartographerForValidation = CartographySourceEnum.Here;
            this.CartographerForAutocompletion = CartographySourceEnum.Here;
            this.BusinessObjectValue = ElementMetierEnum.UneAdresse;
        }

        /// <summary>
        /// Sends one throwaway request to each geocoding endpoint on a background task; results are
        /// discarded, the calls only warm up the services.
        /// </summary>
        internal static void PreloadAutocompleteComponent(WorkflowContext workflowContext)
        {
            MiscTools.RunTask(() =>
            {
                // The warm-up requests use the fixed test address, France only and a single
                // result, so each stays as small as possible.
                HereFilters.HereSuggestionState hereSuggestionState = new HereFilters.HereSuggestionState();
                hereSuggestionState.Text = TestAddress;
                hereSuggestionState.Iso3 = new List<string>() { "FRA" };
                hereSuggestionState.MaxSuggestion = 1;
                var test = HereFilters.HereGeocoderAuto(hereSuggestionState, false, workflowContext);
                // The responses are handed to DoNothing only so the locals are consumed; their
                // success and data are never read.
                Extension.DoNothing(test);

                var test2 = HereFilters.HereGeocoderSearch(TestAddress, new List<string>() { "FRA" }, 1, false, workflowContext);
                Extension.DoNothing(test2);

            }, $"Preload {nameof(AutocompleteBaseAbstract)}");
        }

        /// <summary>
        /// Called with the item the user picked. If the second CheckAddressHere also fails, that
        /// failed response is returned as it is and nothing is written to the context.
        /// </summary>
        protected override IWorkflowResponse FillContext(IAutocompleteItem autocompleteItem, WorkflowContext workflowContext)
        {
            WorkflowResponse<MutualizedAddressViewModel> check = AddressTypeFilters.CheckAddressHere(autocompleteItem.Text, this.CartographerForValidation, workflowContext);

            if (!check.Succeeded)
            {
                // On failure the check is retried once with the other source: Here when another
                // was configured, the enum default when Here itself failed.
                check = AddressTypeFilters.CheckAddressHere(autocompleteItem.Text,
                    (this.CartographerForValidation == CartographySourceEnum.Here)
                        ? default(CartographySourceEnum)
                        : CartographySourceEnum.Here,
                    workflowContext);

                if (!check.Succeeded)
                {
                    return check;
                }
            }

            // Only a validated address is written to the context, in the form selected by
            // GeocodingOutput.
            Geocode.ApplyDestinationContext(workflowContext, check.Data, this.GeocodingOutput);
            return new WorkflowResponse() { Succeeded = true };
        }

        /// <summary>
        /// Returns the labels of Here suggestions. Coordinates are added only when a radius is set
        /// and a position comes back.
        /// </summary>
        private List<AutocompleteViewModel> GetSuggestionsFromHereApi(string text, List<string> iso3, WorkflowContext workflowContext)
        {
            GlobalPositioningSystemController.Position location = null;
            // The device position is requested only when a radius is set; zero or negative radius
            // searches without location bias.
            if (this.RadiusInMeter > 0)
            {
                location = WorkflowManager.GetCurrentLocation();
            }
            HereFilters.HereSuggestionState hereSuggestionState = new HereFilters.HereSuggestionState();
            hereSuggestionState.Text = text;
            hereSuggestionState.Iso3 = iso3;
            hereSuggestionState.MaxSuggestion = this.MaxSuggestion;
            // A null position, even with a positive radius, sends no bounds at all; the radius
            // travels only inside the bounds, next to the coordinates.
            hereSuggestionState.GeocodeLocation = location == null ? null :
                new HereFilters.HereSuggestionState.RangeBounds
                {
                    Latitude = location.Latitude,
                    Longitude = location.Longitude,
                    RadiusInMeter = this.RadiusInMeter
                };
            WorkflowResponse<HereAutocompleteResponse> response = HereFilters.HereGeocoderAuto(hereSuggestionState, false, workflowContext);

            // A failed call returns null, not an empty list, so callers can tell failure apart
            // from no matches.
            if (!response.Succeeded)
            {
                return null;
            }

            List<AutocompleteViewModel> autocompleteSuggestions = new List<AutocompleteViewModel>();
            // A successful response with null or empty suggestions yields an empty list, not null.
            if (!response.Data.suggestions.IsCollectionNullOrEmpty())
            {
                foreach (HereSuggestion suggestion in response.Data.suggestions)
                {
                    // Suggestions are filtered again on the client side; an empty country list
                    // keeps every suggestion.
                    if (iso3.IsCollectionNullOrEmpty() || iso3.Contains(suggestion.countryCode))
                    {
                        autocompleteSuggestions.Add(new AutocompleteViewModel(suggestion.label));
                    }
                }
            }

            return autocompleteSuggestions;
        }

        /// <summary>
        /// Same contract as the Here fetcher: null on failure, otherwise a list that may be empty.
        /// There is no location bias, and the countries are passed into the search call instead of
        /// being filtered afterwards.
        /// </summary>
        private List<AutocompleteViewModel> GetSuggestionsFromDrarenoMapsApi(string text, List<string> iso3, WorkflowContext workflowContext)
        {
            // MaxSuggestion from the base class caps how many scored addresses are requested.
            WorkflowResponse<MatchAddressResponse> response = AddressTypeFilters.HereGeocoderSearch(text, iso3, MaxSuggestion, workflowContext);

            if (!response.Succeeded)
            {
                return null;
            }

            List<AutocompleteViewModel> autocompleteSuggestions = new List<AutocompleteViewModel>();
            if (!response.Data.ScoredAddresses.IsCollectionNullOrEmpty())
            {
                foreach (ScoredAddress a in response.Data.ScoredAddresses)
                {
                    // Builders come from a shared pool and are returned in finally, so each
                    // address must be read with ToString before the return.
                    StringBuilder stringBuilder = StringBuilderPool.Shared.Get();
                    try
                    {
                        // Each part is appended only when present, e.g. number "1", street "Rue
                        // X", code "75001", city "Paris", country "France" give "1 Rue X, 75001
                        // Paris, France".
                        if (!a.StreetNumber.IsNullOrWhiteSpace())
                        {
                            stringBuilder.Append(a.StreetNumber);
                            stringBuilder.Append(' ');
                        }

                        if (!a.Street.IsNullOrWhiteSpace())
                        {
                            stringBuilder.Append(a.Street);
                            stringBuilder.Append(", ");
                        }

                        if (!a.PostalCode.IsNullOrWhiteSpace())
                        {
                            stringBuilder.Append(a.PostalCode);
                            stringBuilder.Append(' ');
                        }

                        if (!a.City.IsNullOrWhiteSpace())
                        {
                            stringBuilder.Append(a.City);
                            stringBuilder.Append(", ");
                        }

                        if (!a.Country.IsNullOrWhiteSpace())
                        {
                            stringBuilder.Append(a.Country);
                        }
                        // Missing parts can leave separators behind, e.g. an address with only
                        // street "Rue X" and no later parts gives "Rue X, ".
                        autocompleteSuggestions.Add(new AutocompleteViewModel(stringBuilder.ToString()));
                    }
                    finally
                    {
                        StringBuilderPool.Shared.Return(stringBuilder);
                    }
                }
            }
            return autocompleteSuggestions;
        }

        /// <summary>
        /// The suggestion list returned here is also stored in lastSuggestions. A null return means
        /// the chosen service failed, and an empty list means it found no match.
        /// </summary>
        public override List<AutocompleteViewModel> QuerySuggestion(string text, WorkflowContext workflowContext)
        {
            List<AutocompleteViewModel> autocompleteItems;
            // Country codes come from the configured list after tag replacement; a blank result
            // falls back to the second value.
            List<string> iso3 = StringExtensions.SplitStrings(ParsingTools.FirstNonBlank(new string[]
            {
                WorkflowEngine.ReplaceTagsInternal(workflowContext, this.Iso3CountryCodes, this.DataSource),
                StreamStateHolder.GetString(-2037975443)
            }));
            
            // Any source other than the two cases below throws NotSupportedException carrying the
            // enum value's name.
            switch (this.CartographerForAutocompletion)
            {
                case CartographySourceEnum.Here:
                    // The result, even null, is also kept as the last suggestions.
                    return this.lastSuggestions = this.GetSuggestionsFromHereApi(text, iso3, workflowContext);

                case CartographySourceEnum.DrarenoMaps:
                    return this.lastSuggestions = autocompleteItems = this.GetSuggestionsFromDrarenoMapsApi(text, iso3, workflowContext);

                default:
                    throw new NotSupportedException(this.CartographerForAutocompletion.ToString());
            }
        }

        /// <summary>
        /// The checks run in order and stop at the first failure: DrarenoMaps with a non-default
        /// login type, then an unset autocompletion source, then an unset geocoding output. Only
        /// when all of them pass does the base Check decide the result.
        /// </summary>
        internal override IWorkflowResponse Check(WorkflowContext workflowContext)
        {
            // Either setting is enough on its own, e.g. Here for autocompletion with DrarenoMaps
            // for validation still leads to the login-type test.
            if (this.CartographerForAutocompletion == CartographySourceEnum.DrarenoMaps ||
                this.CartographerForValidation == CartographySourceEnum.DrarenoMaps)
            {
                // Using DrarenoMaps for either step is rejected unless the login type is the enum
                // default.
                if (workflowContext.Engine.Options.TypeIdentifiantConnexion != default(CredentialTypeEnum))
                {
                    return new WorkflowResponse
                    {
                        Succeeded = false,
                        UserFriendlyErrorMessage = Resource.CantAutocompleteWithDrarenoMapsWithoutMutualization
                    };
                }
            }

            // Autocompletion source and geocoding output must both be set to non-default values
            // before the base checks run.
            return (this.CartographerForAutocompletion == default(CartographySourceEnum))
                ? new WorkflowResponse()
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = $"{Resource._checkFailed}; {Resource.CartographerForAutocompletionMustBeDefine}"
                }
                : ((this.GeocodingOutput == default(Geocode.DestinationGeocodageEnum))
                    ? new WorkflowResponse()
                    {
                        Succeeded = false,
                        UserFriendlyErrorMessage = $"{Resource._checkFailed}; {Resource.GeocodingOutputMustBeDefine}"
                    }
                    : base.Check(workflowContext));
        }
    }
}
