using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ExtensionMethods;
using TorreRix.Engine.Tools;
using GoogleMapsApiLink = TorreRix.Engine.API.DispatchMobile.ApiMethods.RequestPasser.GoogleMapsApiLink;
using Mission = TorreRix.Engine.API.DispatchMobile.Mission;
using Newtonsoft.Json;
using Point = TorreRix.Engine.API.DispatchMobile.Point;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    /// <summary>
    /// View model which represent a mission point
    /// </summary>
    public sealed partial class PointViewModel : ViewModelBase
    {
        private string externalCodesString;

        private AddressContraintsViewModel addressContraints;

        /// <param name="parameters">The view model configuration parameters</param>
        internal PointViewModel(PointViewModelParameters parameters, WorkflowContext workflowContext) :
            base(workflowContext)
        {
            // Every display property is filled here, so the view model is complete as soon as it
            // is constructed.
            SetParameters(parameters, workflowContext);
        }

        /// <summary>
        /// Gets the google maps link.
        /// </summary>
        /// <returns>The google maps link.</returns>
        private string GetGoogleMapsLink()
        {
            // Coordinates are used only when both latitude and longitude are non-zero. Otherwise
            // the link falls back to a street-number, street, postal-code and city query.
            // Invariant culture keeps the decimal separator a dot whatever the device locale.
            string address = !Point.Latitude.NearlyEqual(0) && !Point.Longitude.NearlyEqual(0)
                ? string.Format(CultureInfo.InvariantCulture, GoogleMapsApiLink.GeoCodesQuery, Point.Latitude,
                    Point.Longitude)
                : string.Format(CultureInfo.InvariantCulture, GoogleMapsApiLink.AddressQuery, Point.StreetNumber,
                    Point.Street, Point.PostalCode, Point.City);

            // The whole query is escaped as one data string, so spaces, commas and accents in the
            // address cannot break the link template.
            return string.Format(CultureInfo.InvariantCulture, GoogleMapsApiLink.GoogleMapsLinkTemplate, Uri.EscapeDataString(address));
        }

        /// <summary>
        /// Update the properties
        /// </summary>
        /// <param name="workflowContext"></param>
        /// <returns></returns>
        protected internal override IWorkflowResponse Update(WorkflowContext workflowContext)
        {
            // Parameters is null only before the first SetParameters, and that cannot happen once
            // the constructor has run. The guard keeps a refresh from dereferencing it.
            if (Parameters != null)
            {
                // The cached values are cleared before the rebuild so that lazy getters such as
                // AddressContraints build again from the refreshed point, not from the previous
                // one.
                this.externalCodesString = null;
                this.addressContraints = null;
                SetParameters(Parameters, workflowContext);
            }

            // The base update runs after the properties are rebuilt, so it sees the refreshed
            // state.
            return base.Update(workflowContext);
        }

        /// <summary>
        /// Sets the view model's parameters
        /// </summary>
        /// <param name="parameters">The parameters to configure the view model with</param>
        private void SetParameters(PointViewModelParameters parameters, WorkflowContext workflowContext)
        {
            // Store parameters
            Parameters = parameters;
            // Point and Mission must be stored before the Set* helpers run, because those helpers
            // read these properties rather than the parameters.
            Point = parameters.Point;
            Mission = parameters.Mission;

            // Store data
            IsPickup = parameters.PointDisplay == EnlevementLivraisonEnum.Enlevement;
            // From here on the point's fields are copied into flat properties, so the screen does
            // not bind to the API object.
            IndexOrdonnancement = parameters.Point.Index;
            Name = parameters.Point.Name;
            StreetNumber = parameters.Point.StreetNumber;
            Street = parameters.Point.Street;
            PostalCode = parameters.Point.PostalCode;
            City = parameters.Point.City;
            Country = parameters.Point.Country;
            CommentaireEnlevementLivraison = parameters.Point.Comment;
            Emarge = parameters.Point.Signature;
            AddressLine1 = parameters.Point.AdressLine1;
            AddressLine2 = parameters.Point.AdressLine2;
            Notes = parameters.Point.Notes;
            // FullStreet is the number and street joined by a space and trimmed. For example, "12"
            // and "" give "12", and two blank parts give an empty string rather than a lone space.
            FullStreet = !Core.ExtensionMethods.StringExtensions.IsNullOrWhiteSpace(parameters.Point.StreetNumber) ||
                         !Core.ExtensionMethods.StringExtensions.IsNullOrWhiteSpace(parameters.Point.Street)
                ? string.Format(CultureInfo.InvariantCulture, "{0} {1}", parameters.Point.StreetNumber,
                    parameters.Point.Street).SafeTrim()
                : string.Empty;

            // Etape must be set before SetDates, because ActionAndDate is built from it.
            Etape = IsPickup
                ? EmbeddedLocalization.GetTranslation("IDS_PICKUP", workflowContext)
                : EmbeddedLocalization.GetTranslation("IDS_DELIVERY", workflowContext);

            // Set the address
            SetAddress(workflowContext);

            // Set the various opening hours dates
            SetDates(workflowContext);

            // Sets the adress complements, the geolocation, the contact and the custom comment fields
            if (!parameters.MinimalisticDisplay)
            {
                // These helpers run only for the full display. They read Point and Mission, which
                // were stored above.
                SetAddressComplements();

                SetGeoLocation(parameters, workflowContext);

                SetContact();

                SetCustomCommentFields(workflowContext);
            }
            else
            {
                // In the minimalistic display the lists are still set to empty instances, so
                // bindings never see null. Contact, map link and coordinates keep whatever they
                // held before.
                AddressComplements = new List<string>();
                Comments = new List<string>();
            }
        }

        /// <summary>
        /// Sets the date(s) according to the point opening hours
        /// </summary>
        /// <param name="workflowContext"></param>
        private void SetDates(WorkflowContext workflowContext)
        {
            // Store the planned date and condition
            PlannedDate = Point.PlannedActionDate;
            // The raw condition from the point is converted to the typed enum used by the view.
            PlannedDateCondition = MissionHistoryQueries.ToTypeConditionHoraireEnum(Point.PlannedActionDateCondition);
            PlannedEndDate = Point.PlannedEndActionDate;
            ConcideredDate = Point.ConcideredDateLocal;

            // The formatted date is built before ActionAndDate, which embeds it as "Etape: date".
            this.FormattedDate = AddressConverter.GetFormattedDate(Point, workflowContext);
            this.ActionAndDate = string.Format(CultureInfo.InvariantCulture, "{0}: {1}",
                this.Etape, this.FormattedDate);

            // The planned date is also shown relative to now, using the context's culture and time
            // zone.
            this.PlannedActionDate = DateTimeTools.FormatRelativeDate(Point.PlannedActionDate, workflowContext);
            
            // Set the site arrival date time
            if (Point.ArriveDate.HasValue)
            {
                // A local arrival time wins over the UTC one, which is converted only when no
                // local value is present. If both are missing, the property is left untouched, so
                // it may keep the value from a previous update.
                SiteArrivalDateTime = Point.ArriveDate;
            }
            else if (Point.ArriveDateUtc.HasValue)
            {
                SiteArrivalDateTime = Point.ArriveDateUtc.UtcToLocal(workflowContext);
            }

            // Set the completion date time
            if (Point.CompletionDate.HasValue)
            {
                // The same precedence applies as for arrival: the local value first, then UTC
                // converted through the workflow context.
                CompletionDateTime = Point.CompletionDate;
            }
            else if (Point.CompletionDateUtc.HasValue)
            {
                CompletionDateTime = Point.CompletionDateUtc.UtcToLocal(workflowContext);
            }
        }

        /// <summary>
        /// Sets the google maps link and the geocodes
        /// </summary>
        /// <param name="parameters">The view model configuration parameters</param>
        /// <param name="workflowContext"></param>
        private void SetGeoLocation(MissionViewModel.MissionViewModelParameters parameters, WorkflowContext workflowContext)
        {
            // When the link is not requested, GoogleMapsLink is not assigned here.
            if (parameters.DisplayMapsLink)
            {
                GoogleMapsLink = GetGoogleMapsLink();
            }

            // The coordinates are shown when at least one of them is non-zero. Both strings use
            // the same label/value format.
            if (parameters.DisplayGeocodage &&
                (!Point.Latitude.NearlyEqual(0) || !Point.Longitude.NearlyEqual(0)))
            {
                Latitude = string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037971075),
                    EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2038056520), workflowContext),
                    Point.Latitude);
                Longitude = string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037971075),
                    EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2038056618), workflowContext),
                    Point.Longitude);
            }
        }

        /// <summary>
        /// Sets the address complements, prefixed by the mission's custom labels when available
        /// </summary>
        private void SetAddressComplements()
        {
            // A new list is created on each call, so repeated updates never accumulate entries.
            AddressComplements = new List<string>();

            // Positions in this array line up with Mission.CustomAddressComplement, so complement
            // N is labelled with custom label N.
            var complements = new[]
            {
                Point.AddressComplement1,
                Point.AddressComplement2,
                Point.AddressComplement3,
                Point.AddressComplement4
            };

            for (int index = 0; index < complements.Length; index++)
            {
                string complement = complements[index];
                if (complement.IsNullOrWhiteSpace() || !(bool)!complement.IsHttpOrHttpsUrl())
                {
                    continue;
                }

                // A label is applied only when the mission defines one at this index. A null or
                // shorter label list leaves the complement unlabelled.
                AddressComplements.Add(CollectionExtensions.SafeListCount(Mission.CustomAddressComplement) > index
                    ? string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037971075),
                        Mission.CustomAddressComplement[index], complement)
                    : complement);
            }
        }

        /// <summary>
        /// Sets the contact information
        /// </summary>
        private void SetContact()
        {
            Contact = Point.Contact;
            ContactPhone = Point.ContactPhone;
            ContactPhone2 = Point.ContactPhone2;
            ContactPhone3 = Point.ContactPhone3;
            Mail = Point.Mail;
        }

        /// <summary>
        /// Sets the custom comment fields (eight at most)
        /// </summary>
        /// <param name="workflowContext"></param>
        private void SetCustomCommentFields(WorkflowContext workflowContext)
        {
            // The list is recreated before the empty check, so a point without fields yields an
            // empty list, not null.
            Comments = new List<string>();

            if (CollectionExtensions.IsCollectionNullOrEmpty(Point.CustomCommentFields))
            {
                return;
            }

            // At most eight fields are read, and fewer if the array is shorter. The index also
            // feeds the fallback label number.
            for (int index = 0; index < 8 && index < Point.CustomCommentFields.Length; index++)
            {
                var field = Point.CustomCommentFields[index];
                if (!Extension.HasValue(field))
                {
                    continue;
                }

                // When the key is blank, a translated generic label plus a 1-based position is
                // used instead. For example, index 2 gives a label ending in " 3".
                string label = field.key;
                if (label.IsNullOrWhiteSpace())
                {
                    label = string.Format(CultureInfo.InvariantCulture, "{0} {1}",
                        EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2037929379), workflowContext),
                        index + 1);
                }

                // The label/value pair is trimmed, so an empty value does not leave trailing
                // spaces.
                Comments.Add(string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037971075),
                    label, field.value).SafeTrim());
            }
        }

        /// <summary>
        /// Gets the index of the ordonnancement.
        /// </summary>
        /// <value>The index of the ordonnancement.</value>
        public int IndexOrdonnancement { get; set; }

        /// <summary>
        /// Gets the identifier adresse.
        /// </summary>
        /// <value>The identifier adresse.</value>
        public int IdAdresse { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is pickup.
        /// </summary>
        /// <value><c>true</c> if this instance is pickup; otherwise, <c>false</c>.</value>
        public bool IsPickup { get; set; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets the street number.
        /// </summary>
        /// <value>The street number.</value>
        public string StreetNumber { get; set; }

        /// <summary>
        /// Gets the street.
        /// </summary>
        /// <value>The street.</value>
        public string Street { get; set; }

        /// <summary>
        /// Gets the address line1.
        /// </summary>
        /// <value>The address line1.</value>
        public string AddressLine1 { get; set; }

        /// <summary>
        /// Gets the address line2.
        /// </summary>
        /// <value>The address line2.</value>
        public string AddressLine2 { get; set; }

        /// <summary>
        /// Gets the postal code.
        /// </summary>
        /// <value>The postal code.</value>
        public string PostalCode { get; set; }

        /// <summary>
        /// Gets the city.
        /// </summary>
        /// <value>The city.</value>
        public string City { get; set; }

        /// <summary>
        /// Gets the country.
        /// </summary>
        /// <value>The country.</value>
        public string Country { get; set; }

        /// <summary>
        /// Gets the full street.
        /// </summary>
        /// <value>The full street.</value>
        public string FullStreet { get; set; }

        /// <summary>
        /// Gets the notes.
        /// </summary>
        /// <value>The notes.</value>
        public string Notes { get; set; }

        /// <summary>
        /// Gets the contact.
        /// </summary>
        /// <value>The contact.</value>
        public string Contact { get; set; }

        /// <summary>
        /// Gets the contact phone.
        /// </summary>
        /// <value>The contact phone.</value>
        public string ContactPhone { get; set; }

        /// <summary>
        /// Gets the contact phone2.
        /// </summary>
        /// <value>The contact phone2.</value>
        public string ContactPhone2 { get; set; }

        /// <summary>
        /// Gets the contact phone3.
        /// </summary>
        /// <value>The contact phone3.</value>
        public string ContactPhone3 { get; set; }

        /// <summary>
        /// Gets the mail.
        /// </summary>
        /// <value>The mail.</value>
        public string Mail { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance has contact info.
        /// </summary>
        /// <value><c>true</c> if this instance has contact info; otherwise, <c>false</c>.</value>
        public bool HasContactInfo
        {
            get
            {
                // This is true as soon as any single contact field holds text. Whitespace-only
                // values count as empty.
                return !Contact.IsNullOrWhiteSpace() || !Mail.IsNullOrWhiteSpace() || !ContactPhone.IsNullOrWhiteSpace() ||
                       !ContactPhone2.IsNullOrWhiteSpace() || !ContactPhone3.IsNullOrWhiteSpace();
            }
        }

        /// <summary>
        /// Gets the diff arrivee sur site et realisee en minutes.
        /// </summary>
        /// <value>The diff arrivee sur site et realisee en minutes.</value>
        [JsonIgnore, XmlIgnore]
        internal FlowNumeric DiffArriveeSurSiteEtRealiseeEnMinutes
        {
            get
            {
                // Both timestamps are required. Without them the result is null rather than zero.
                if (!SiteArrivalDateTime.HasValue || !CompletionDateTime.HasValue)
                {
                    return null;
                }

                // For example, an arrival at 10:00 and a completion at 10:45 give 45. A completion
                // before arrival gives a negative value.
                return (FlowNumeric)(CompletionDateTime.Value - SiteArrivalDateTime.Value).TotalMinutes;
            }
        }

        /// <summary>
        /// Gets the diff prevue et realisee en minutes.
        /// </summary>
        /// <value>The diff prevue et realisee en minutes.</value>
        [JsonIgnore, XmlIgnore]
        internal FlowNumeric DiffPrevueEtRealiseeEnMinutes
        {
            get
            {
                if (!CompletionDateTime.HasValue)
                {
                    return null;
                }

                // A planned date at end of day yields zero instead of a real difference. A
                // completion at 14:30 planned for 14:00 would otherwise give 30.
                if (PlannedDate.IsEndOfDay())
                {
                    return FlowNumeric.Zero;
                }

                return (FlowNumeric)(CompletionDateTime.Value - PlannedDate).TotalMinutes;
            }
        }

        /// <summary>
        /// Gets the code adresse externe.
        /// </summary>
        /// <value>The code adresse externe.</value>
        public string CodeAdresseExterne { get; set; }

        /// <summary>
        /// Gets the commentaire enlevement livraison.
        /// </summary>
        /// <value>The commentaire enlevement livraison.</value>
        public string CommentaireEnlevementLivraison { get; set; }

        /// <summary>
        /// Gets the emarge.
        /// </summary>
        /// <value>The emarge.</value>
        public string Emarge { get; set; }

        /// <summary>
        /// Gets the comments.
        /// </summary>
        /// <value>The comments.</value>
        public List<string> Comments { get; set; }

        /// <summary>
        /// Gets the address complements.
        /// </summary>
        /// <value>The address complements.</value>
        public List<string> AddressComplements { get; set; }

        /// <summary>
        /// Gets the formatted date.
        /// </summary>
        /// <value>The formatted date.</value>
        public string FormattedDate { get; set; }

        /// <summary>
        /// Gets the action and date.
        /// </summary>
        /// <value>The action and date.</value>
        public string ActionAndDate { get; set; }

        /// <summary>
        /// Gets the planned action date.
        /// </summary>
        /// <value>The planned action date.</value>
        public string PlannedActionDate { get; set; }

        /// <summary>
        /// Gets the etape.
        /// </summary>
        /// <value>The etape.</value>
        public string Etape { get; set; }

        /// <summary>
        /// Gets the planned date.
        /// </summary>
        /// <value>The planned date.</value>
        public DateTime PlannedDate { get; set; }

        /// <summary>
        /// Gets the planned date condition.
        /// </summary>
        /// <value>The planned date condition.</value>
        public TypeConditionHoraireEnum PlannedDateCondition { get; set; }

        /// <summary>
        /// Gets the planned end date.
        /// </summary>
        /// <value>The planned end date.</value>
        public DateTime? PlannedEndDate { get; set; }

        /// <summary>
        /// Gets the concidered date.
        /// </summary>
        /// <value>The concidered date.</value>
        public DateTime? ConcideredDate { get; set; }

        /// <summary>
        /// Gets the arrived date.
        /// </summary>
        /// <value>The arrived date.</value>
        public DateTime? SiteArrivalDateTime { get; set; }

        /// <summary>
        /// Gets the completion date.
        /// </summary>
        /// <value>The completion date.</value>
        public DateTime? CompletionDateTime { get; set; }

        /// <summary>
        /// Gets the full line address1.
        /// </summary>
        /// <value>The full line address1.</value>
        public string FullAddressLine1 { get; set; }

        /// <summary>
        /// Gets the full line address2.
        /// </summary>
        /// <value>The full line address2.</value>
        public string FullAddressLine2 { get; set; }

        /// <summary>
        /// Gets a link to the associated address in google maps or an empty string
        /// </summary>
        public string GoogleMapsLink { get; set; }

        /// <summary>
        /// Gets the latitude.
        /// </summary>
        /// <value>The latitude.</value>
        public string Latitude { get; set; }

        /// <summary>
        /// Gets the longitude.
        /// </summary>
        /// <value>The longitude.</value>
        public string Longitude { get; set; }

        /// <summary>
        /// Gets the formatted distance from current position in km.
        /// </summary>
        /// <value>The formatted distance from current position in km.</value>
        [JsonIgnore, XmlIgnore]
        internal string FormattedDistanceFromCurrentPositionInKm
        {
            get
            {
                // The cache is looked up on every read, so the value follows the latest stored
                // geolocation without refreshing the view model.
                var geolocationCache = PackageStorage.GetMissionGeolocationCache(Mission.InternalMissionID, CreateWorkflowContext());
                return IsPickup
                    ? geolocationCache.DistanceToPickupPointDisplay
                    : geolocationCache.DistanceToDeliveryPointDisplay;
            }
        }

        /// <summary>
        /// Gets the formatted duration from current position.
        /// </summary>
        /// <value>The formatted duration from current position.</value>
        [JsonIgnore, XmlIgnore]
        internal string FormattedDurationFromCurrentPosition
        {
            get
            {
                var geolocationCache = PackageStorage.GetMissionGeolocationCache(Mission.InternalMissionID, CreateWorkflowContext());
                return IsPickup
                    ? geolocationCache.DurationToPickupPointDisplay
                    : geolocationCache.DurationToDeliveryPointDisplay;
            }
        }

        /// <summary>
        /// Gets the formatted distance and duration from current position.
        /// </summary>
        /// <value>The formatted distance and duration from current position.</value>
        [JsonIgnore, XmlIgnore]
        internal string FormattedDistanceAndDurationFromCurrentPosition
        {
            get
            {
                var workflowContext = CreateWorkflowContext();
                var geolocationCache = PackageStorage.GetMissionGeolocationCache(Mission.InternalMissionID, workflowContext);
                // This returns the time when the pickup or delivery distance was computed,
                // formatted in local time. It is null when no computation date is stored.
                return (IsPickup
                    ? geolocationCache.DistanceAndDurationToPickupPointComputationDateUtc
                    : geolocationCache.DistanceAndDurationToDeliveryPointComputationDateUtc).FormatLocalOrNull(DateTimeTools.FullDateAndTimeFormat, workflowContext);
            }
        }

        /// <summary>
        /// Gets the address contraints.
        /// </summary>
        /// <value>The address contraints.</value>
        [JsonIgnore, XmlIgnore]
        internal AddressContraintsViewModel AddressContraints
        {
            get
            {
                // This is built lazily once per update. Update clears the field, and it stays null
                // while the point has no constraints.
                if (addressContraints == null && Point.AddressConstraints != null)
                {
                    addressContraints = new AddressContraintsViewModel(Point.AddressConstraints);
                    // The flags are applied when the child view model is created, so it shares
                    // this view model's context.
                    SetViewModelFlags(CreateWorkflowContext(), addressContraints, this);
                }
                return addressContraints;
            }
        }

        /// <summary>
        /// Gets the point.
        /// </summary>
        /// <value>The point.</value>
        internal API.DispatchMobile.Point Point { get; private set; }

        /// <summary>
        /// Gets the mission.
        /// </summary>
        /// <value>The mission.</value>
        internal Mission Mission { get; private set; }

        /// <summary>
        /// Gets all the view model's cra parameters
        /// </summary>
        internal PointViewModelParameters Parameters { get; private set; }

        /// <summary>
        /// These parameters extend the mission parameters with the single point to display. This is
        /// why SetGeoLocation can accept them as mission parameters.
        /// </summary>
        internal class PointViewModelParameters : MissionViewModel.MissionViewModelParameters
        {
            /// <summary>
            /// Gets the point.
            /// </summary>
            /// <value>The point.</value>
            public API.DispatchMobile.Point Point { get; set; }
        }
    }
}
