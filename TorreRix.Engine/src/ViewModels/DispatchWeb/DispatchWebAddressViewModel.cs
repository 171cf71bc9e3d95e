/*
 * Turns one dispatch Address into display-ready strings and lists. The constructor copies the raw
 * fields, then runs the Set helpers in a fixed order, and each of them reads the Address property
 * it stores first. SetAddress reads FullStreet, so FullStreet has to be computed before that call.
 * Two flags in the nested parameters class decide whether a map link and coordinates are produced.
 * ConvertToViewModel is the converter entry point, and it turns both flags off.
 */
namespace TorreRix.Engine.ViewModels.DispatchWeb
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using TorreRix.Engine.API.DispatchWeb;
    using TorreRix.Engine.Core.API;
    using TorreRix.Engine.Core.Enumeration;
    using TorreRix.Engine.Core.ExtensionMethods;
    using TorreRix.Engine.Core.Interfaces;
    using TorreRix.Engine.Fragment.DispatchWebFragment.Extensions;
    using TorreRix.Engine.Tools;

    public class DispatchWebAddressViewModel : ViewModelBase, IViewModelConverter<DispatchWebAddressViewModel>
    {
        /// <summary>
        /// Leaves every property unset; ConvertToViewModel on such an instance returns a new,
        /// filled instance rather than filling this one.
        /// </summary>
        public DispatchWebAddressViewModel()
        {
        }

        /// <summary>
        /// parameters.Address is dereferenced at once, so a null address throws here.
        /// </summary>
        internal DispatchWebAddressViewModel(DispatchWebAddressViewModelParameters parameters, WorkflowContext workflowContext)
        {
            this.Address = parameters.Address;

            this.OperationZoneCode = parameters.Address.OperationZoneCode;
            this.SectorCode = parameters.Address.Sector;
            this.Name = parameters.Address.Name;
            this.StreetName = parameters.Address.Street;
            this.StreetNumber = parameters.Address.No;
            this.ZipCode = parameters.Address.PostalCode;
            this.City = parameters.Address.City;
            // A missing CityID becomes 0, so 0 cannot be told apart from an absent city id.
            this.CityId = parameters.Address.CityID.GetValueOrDefault();
            this.Country = parameters.Address.Country;
            this.AddressLine1 = parameters.Address.AddressLine1;
            this.AddressLine2 = parameters.Address.AddressLine2;
            // With No "12" and Street "Rue X" this gives "12 Rue X". When only one part is
            // present, SafeTrim is applied to the formatted " Rue X". When both are blank the
            // result is empty rather than a lone space.
            this.FullStreet = !string.IsNullOrWhiteSpace(parameters.Address.No) || !string.IsNullOrWhiteSpace(parameters.Address.Street) ? string.Format(CultureInfo.InvariantCulture, "{0} {1}", parameters.Address.No, parameters.Address.Street).SafeTrim() : string.Empty;

            // Must follow the FullStreet assignment above, because SetAddress builds
            // FullAddressLine1WithoutName from it.
            this.SetAddress();
            this.SetAddressComplements();
            this.SetGeoLocation(parameters, workflowContext);
            this.SetContact();
            this.SetCustomCommentFields(workflowContext);
        }

        public int AddressId { get; set; }

        public string Name { get; set; }

        public string ZipCode { get; set; }

        public string City { get; set; }

        public int CityId { get; set; }

        public string Country { get; set; }

        public string AddressLine1 { get; set; }

        public string AddressLine2 { get; set; }

        public string StreetName { get; set; }

        public string StreetNumber { get; set; }

        public string FullStreet { get; set; }

        public string OperationZoneCode { get; set; }

        public string SectorCode { get; set; }

        public string Contact { get; set; }

        public string ContactPhone { get; set; }

        public string ContactPhone2 { get; set; }

        public string ContactPhone3 { get; set; }

        public string Mail { get; set; }

        public string ExternalAddressCodes { get; set; }

        public List<string> Comments { get; set; }

        public List<string> AddressComplements { get; set; }

        public string GoogleMapsLink { get; set; }

        public string Latitude { get; set; }

        public string Longitude { get; set; }

        public string FullAddressLine1 { get; set; }

        public string FullAddressLine1WithoutName { get; set; }

        public string FullAddressLine2 { get; set; }

        public string AdditionnalAddress1 { get; set; }

        public string AdditionnalAddress2 { get; set; }

        public string AdditionnalAddress3 { get; set; }

        public string AdditionnalAddress4 { get; set; }

        /// <summary>
        /// Set only by the constructor, and read by every Set helper and by GetGoogleMapsLink.
        /// </summary>
        internal Address Address { get; private set; }

        private void SetExternalAddressCodes()
        {
            // At most one code, ExternCode, is ever added, so JoinValues sees either an empty list
            // or a single value.
            List<string> externAddressCodes = new List<string>();
            if (!this.Address.ExternCode.IsNullOrWhiteSpace())
            {
                externAddressCodes.Add(this.Address.ExternCode);
            }

            this.ExternalAddressCodes = externAddressCodes.JoinValues();
        }

        private string GetGoogleMapsLink()
        {
            // When UseGeoXY holds, the query is "latitude,longitude" from GeoXY. Otherwise it is
            // "No Street PostalCode City". InvariantCulture keeps '.' as the decimal separator in
            // the coordinates.
            string uri = PackageDispatchHelpers.UseGeoXY(this.Address) ? string.Format(CultureInfo.InvariantCulture, "{0},{1}", this.Address.GeoXY.Latitude, this.Address.GeoXY.Longitude) : string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", this.Address.No, this.Address.Street, this.Address.PostalCode, this.Address.City);
            // EscapeDataString percent-encodes the whole query, so "48.85,2.35" becomes
            // "48.85%2C2.35" and spaces become "%20".
            return string.Format(CultureInfo.InvariantCulture, "http://maps.google.com/?q={0}", Uri.EscapeDataString(uri));
        }

        private void SetGeoLocation(DispatchWebAddressViewModelParameters parameters, WorkflowContext workflowContext)
        {
            // Without DisplayMapsLink, GoogleMapsLink stays null; ConvertToViewModel always passes
            // false.
            if (parameters.DisplayMapsLink)
            {
                this.GoogleMapsLink = this.GetGoogleMapsLink();
            }

            // Coordinates need both the display flag and UseGeoXY. Each one is the translated
            // label followed directly by the value, with no separator added.
            if (parameters.DisplayGeocodage && PackageDispatchHelpers.UseGeoXY(this.Address))
            {
                this.Latitude = string.Format(CultureInfo.InvariantCulture, "{0}{1}", EmbeddedLocalization.GetTranslation("DispatchWebFragmentLocalization.AddressIs84Geocodage.Latitude", workflowContext), this.Address.GeoXY.Latitude);
                this.Longitude = string.Format(CultureInfo.InvariantCulture, "{0}{1}", EmbeddedLocalization.GetTranslation("DispatchWebFragmentLocalization.AddressIs84Geocodage.Longitude", workflowContext), this.Address.GeoXY.Longitude);
            }
        }

        private void SetContact()
        {
            this.Contact = this.Address.Contact;
            this.ContactPhone = this.Address.Telephone1;
            this.ContactPhone2 = this.Address.Telephone2;
            this.ContactPhone3 = this.Address.Telephone3;
            this.Mail = this.Address.EMail;
        }

        private void SetCustomCommentFields(WorkflowContext workflowContext)
        {
            // Comments is always a non-null list, even when the early return below is taken.
            this.Comments = new List<string>();
            if (this.Address.CustomCommentFields.IsCollectionNullOrEmpty())
            {
                return;
            }

            // de 0 à 7 donc 8 champs max
            for (int i = 0; i < 8 && i < this.Address.CustomCommentFields.Length; i++)
            {
                // Only the first eight entries are read: with ten fields, indices 0 to 7 are
                // processed and 8 and 9 are ignored. Entries without a value are skipped.
                if (this.Address.CustomCommentFields[i].HasValue())
                {
                    string key = this.Address.CustomCommentFields[i].key;
                    if (key.IsNullOrWhiteSpace())
                    {
                        // A blank key falls back to the translated label plus the 1-based
                        // position, so index 2 gets "<label> 3".
                        key = string.Format(CultureInfo.InvariantCulture, "{0} {1}", EmbeddedLocalization.GetTranslation("DispatchWebFragmentLocalization.ClickAndCollect.OtherComment", workflowContext), i + 1);
                    }

                    // Key and value are joined with no separator, so any spacing must come from
                    // the key itself.
                    this.Comments.Add(string.Format(CultureInfo.InvariantCulture, "{0}{1}", key, this.Address.CustomCommentFields[i].value).SafeTrim());
                }
            }
        }

        private void SetAddressComplements()
        {
            // Each of the four extra lines is kept only when it is non-blank and not an http or
            // https URL. A URL line is left out of both the list and its AdditionnalAddressN
            // property. The list keeps the order 1 to 4 and may have gaps relative to those
            // numbers.
            this.AddressComplements = new List<string>();
            if (!this.Address.AdditionalAddressLine1.IsNullOrWhiteSpace())
            {
                if (!this.Address.AdditionalAddressLine1.IsHttpOrHttpsUrl())
                {
                    // The label is prepended without a separator.
                    this.AddressComplements.Add(string.Format(CultureInfo.InvariantCulture, "{0}{1}", this.Address.AdditionalAddressLabel1, this.Address.AdditionalAddressLine1));
                    this.AdditionnalAddress1 = this.Address.AdditionalAddressLine1;
                }
            }

            if (!this.Address.AdditionalAddressLine2.IsNullOrWhiteSpace() && !this.Address.AdditionalAddressLine2.IsHttpOrHttpsUrl())
            {
                this.AddressComplements.Add(string.Format(CultureInfo.InvariantCulture, "{0}{1}", this.Address.AdditionalAddressLabel2, this.Address.AdditionalAddressLine2));
                this.AdditionnalAddress2 = this.Address.AdditionalAddressLine2;
            }

            if (!this.Address.AdditionalAddressLine3.IsNullOrWhiteSpace() && !this.Address.AdditionalAddressLine3.IsHttpOrHttpsUrl())
            {
                this.AddressComplements.Add(string.Format(CultureInfo.InvariantCulture, "{0}{1}", this.Address.AdditionalAddressLabel3, this.Address.AdditionalAddressLine3));
                this.AdditionnalAddress3 = this.Address.AdditionalAddressLine3;
            }

            if (!this.Address.AdditionalAddressLine4.IsNullOrWhiteSpace() && !this.Address.AdditionalAddressLine4.IsHttpOrHttpsUrl())
            {
                this.AddressComplements.Add(string.Format(CultureInfo.InvariantCulture, "{0}{1}", this.Address.AdditionalAddressLabel4, this.Address.AdditionalAddressLine4));
                this.AdditionnalAddress4 = this.Address.AdditionalAddressLine4;
            }
        }

        /// <summary>
        /// Sets the address to supply.
        /// </summary>
        private void SetAddress()
        {
            // A null AddressId becomes 0.
            this.AddressId = this.Address.AddressId ?? 0;

            // The pooled builder goes back in finally, even on exception, so its text has to be
            // read with ToString before the Return call.
            var stringBuilder = StringBuilderPool.Shared.Get();
            try
            {
                // set the full address
                // we don't want name to be displayed here
                if (!string.IsNullOrWhiteSpace(this.FullStreet))
                {
                    stringBuilder.Append(this.FullStreet);
                }

                // A space is added only between non-empty parts. FullStreet "12 Rue X" plus
                // AddressLine1 "Bat B" gives "12 Rue X Bat B", and AddressLine1 alone gives "Bat
                // B" with no leading space. URL-valued lines are left out.
                if (!this.Address.AddressLine1.IsNullOrWhiteSpace() && !this.Address.AddressLine1.IsHttpOrHttpsUrl())
                {
                    if (stringBuilder.Length > 0)
                    {
                        stringBuilder.Append(' ');
                    }

                    stringBuilder.Append(this.Address.AddressLine1);
                }

                if (!this.Address.AddressLine2.IsNullOrWhiteSpace() && !this.Address.AddressLine2.IsHttpOrHttpsUrl())
                {
                    if (stringBuilder.Length > 0)
                    {
                        stringBuilder.Append(' ');
                    }

                    stringBuilder.Append(this.Address.AddressLine2);
                }

                this.FullAddressLine1WithoutName = stringBuilder.ToString();
            }
            finally
            {
                StringBuilderPool.Shared.Return(stringBuilder);
            }

            // Name is placed before the street text only when it is non-blank; otherwise both full
            // lines are identical.
            this.FullAddressLine1 = !string.IsNullOrWhiteSpace(this.Address.Name) ? string.Format(CultureInfo.InvariantCulture, "{0} {1}", this.Address.Name, this.FullAddressLine1WithoutName).SafeTrim() : this.FullAddressLine1WithoutName;

            // Blank parts still leave their separating spaces inside the string; only SafeTrim is
            // applied to the ends.
            this.FullAddressLine2 = string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", this.Address.Country, this.Address.PostalCode, this.Address.City).SafeTrim();

            // Runs last here, and only reads Address, so its place in the sequence does not affect
            // the other values.
            this.SetExternalAddressCodes();
        }

        /// <summary>
        /// toConvert is cast to Address, so any other type throws InvalidCastException. A null
        /// passes the cast and then fails in the constructor. Map link and coordinates are never
        /// produced on this path.
        /// </summary>
        public DispatchWebAddressViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            DispatchWebAddressViewModelParameters parameters = new DispatchWebAddressViewModelParameters
            {
                Address = (Address)toConvert,
                DisplayGeocodage = false,
                DisplayMapsLink = false
            };
            return new DispatchWebAddressViewModel(parameters, workflowContext);
        }

        /// <summary>
        /// Carries the address together with the two display switches read by SetGeoLocation.
        /// </summary>
        internal class DispatchWebAddressViewModelParameters
        {
            public Address Address { get; set; }

            public bool DisplayGeocodage { get; set; }

            public bool DisplayMapsLink { get; set; }
        }
    }
}
