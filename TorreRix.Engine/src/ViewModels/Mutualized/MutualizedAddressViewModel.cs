/*
 * Builds one address view model from either of two dispatch address types, mobile or web, so later
 * workflow code reads a single shape whatever the source. Each source-specific constructor maps
 * its own field names onto the shared properties. A coordinate pair that is absent, or that sits
 * at nearly zero on both axes, is turned into empty coordinates. ConvertToViewModel picks the
 * constructor from the runtime type of its input, and a copy constructor clones an existing model
 * under a new workflow context. IsGeocoded then reports whether usable coordinates survived that
 * mapping.
 */
using System;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using Newtonsoft.Json;
using System.Xml.Serialization;
using MobileAddress = TorreRix.Engine.API.DispatchMobile.Address;
using WebAddress = TorreRix.Engine.API.DispatchWeb.Address;

namespace TorreRix.Engine.ViewModels.Mutualized
{
    public class MutualizedAddressViewModel : ViewModelBase, IViewModelConverter<MutualizedAddressViewModel>
    {
        /// <summary>
        /// Leaves every property at its default (strings null, Id 0) and passes no workflow context
        /// to the base class.
        /// </summary>
        public MutualizedAddressViewModel()
        {
        }

        public MutualizedAddressViewModel(MobileAddress dispatchMobileAddress, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            Id = dispatchMobileAddress.AddressId;
            Name = dispatchMobileAddress.Name;
            AddressLine1 = dispatchMobileAddress.AddressLine1;
            AddressLine2 = dispatchMobileAddress.AddressLine2;
            StreetNumber = dispatchMobileAddress.StreetNumber;
            StreetName = dispatchMobileAddress.Street;
            ZipCode = dispatchMobileAddress.ZipCode;
            City = dispatchMobileAddress.City;
            Country = dispatchMobileAddress.Country;
            AddressComplement1 = dispatchMobileAddress.AddressComplement1;
            AddressComplement2 = dispatchMobileAddress.AddressComplement2;
            AddressComplement3 = dispatchMobileAddress.AddressComplement3;
            AddressComplement4 = dispatchMobileAddress.AddressComplement4;
            // The nearly-zero test applies to the pair, not to each axis. For example, longitude 0
            // with latitude 48.5 keeps both values, while 0 and 0 gives a null-based value for
            // both. The next line repeats the same condition so the two coordinates are always
            // kept or dropped together.
            Longitude = (FlowNumeric)(dispatchMobileAddress.Longitude.NearlyEqual(0d) && dispatchMobileAddress.Latitude.NearlyEqual(0d) ? (decimal?)null : (decimal)dispatchMobileAddress.Longitude);
            Latitude = (FlowNumeric)(dispatchMobileAddress.Longitude.NearlyEqual(0d) && dispatchMobileAddress.Latitude.NearlyEqual(0d) ? (decimal?)null : (decimal)dispatchMobileAddress.Latitude);
            ExternalAddressCode = dispatchMobileAddress.AddressExternalCode;
            Telephone1 = dispatchMobileAddress.ContactPhone;
            Telephone2 = dispatchMobileAddress.ContactPhone2;
            Telephone3 = dispatchMobileAddress.ContactPhone3;
        }

        public MutualizedAddressViewModel(WebAddress dispatchWebAddress, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            // The web id is nullable, and a missing id becomes 0, the same value a
            // default-constructed model has.
            Id = dispatchWebAddress.AddressId ?? 0;
            Name = dispatchWebAddress.Name;
            AddressLine1 = dispatchWebAddress.AddressLine1;
            AddressLine2 = dispatchWebAddress.AddressLine2;
            StreetNumber = dispatchWebAddress.No;
            StreetName = dispatchWebAddress.Street;
            ZipCode = dispatchWebAddress.PostalCode;
            City = dispatchWebAddress.City;
            Country = dispatchWebAddress.Country;
            AddressComplement1 = dispatchWebAddress.AdditionalAddressLine1;
            AddressComplement2 = dispatchWebAddress.AdditionalAddressLine2;
            AddressComplement3 = dispatchWebAddress.AdditionalAddressLine3;
            AddressComplement4 = dispatchWebAddress.AdditionalAddressLine4;
            // A missing GeoXY is handled the same way as a pair at nearly zero on both axes. The
            // test is the inverse of the mobile one: the value is kept when either axis is away
            // from zero, so GeoXY (2.35, 0) keeps longitude 2.35 and latitude 0.
            Longitude = (FlowNumeric)(dispatchWebAddress.GeoXY != null && (!dispatchWebAddress.GeoXY.Longitude.NearlyEqual(0d) || !dispatchWebAddress.GeoXY.Latitude.NearlyEqual(0d)) ? (decimal?)dispatchWebAddress.GeoXY.Longitude : null);
            Latitude = (FlowNumeric)(dispatchWebAddress.GeoXY != null && (!dispatchWebAddress.GeoXY.Longitude.NearlyEqual(0d) || !dispatchWebAddress.GeoXY.Latitude.NearlyEqual(0d)) ? (decimal?)dispatchWebAddress.GeoXY.Latitude : null);
            ExternalAddressCode = dispatchWebAddress.ExternCode;
            Telephone1 = dispatchWebAddress.Telephone1;
            Telephone2 = dispatchWebAddress.Telephone2;
            Telephone3 = dispatchWebAddress.Telephone3;
        }

        /// <summary>
        /// Copies each property of other one by one. The base class receives the given context
        /// rather than the one other holds, so a model can be carried into another workflow.
        /// </summary>
        public MutualizedAddressViewModel(MutualizedAddressViewModel other, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            Id = other.Id;
            Name = other.Name;
            AddressLine1 = other.AddressLine1;
            AddressLine2 = other.AddressLine2;
            StreetNumber = other.StreetNumber;
            StreetName = other.StreetName;
            ZipCode = other.ZipCode;
            City = other.City;
            Country = other.Country;
            AddressComplement1 = other.AddressComplement1;
            AddressComplement2 = other.AddressComplement2;
            AddressComplement3 = other.AddressComplement3;
            AddressComplement4 = other.AddressComplement4;
            Longitude = other.Longitude;
            Latitude = other.Latitude;
            ExternalAddressCode = other.ExternalAddressCode;
            Telephone1 = other.Telephone1;
            Telephone2 = other.Telephone2;
            Telephone3 = other.Telephone3;
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string StreetNumber { get; set; }
        public string StreetName { get; set; }
        public string AddressComplement1 { get; set; }
        public string AddressComplement2 { get; set; }
        public string AddressComplement3 { get; set; }
        public string AddressComplement4 { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string ExternalAddressCode { get; set; }
        public string Telephone1 { get; set; }
        public string Telephone2 { get; set; }
        public string Telephone3 { get; set; }
        public FlowNumeric Longitude { get; set; }
        public FlowNumeric Latitude { get; set; }

        /// <summary>
        /// The properties of the instance this is called on are never read; the result depends only
        /// on the runtime type of toConvert. The mobile type is tested before the web type.
        /// </summary>
        public MutualizedAddressViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            // Null input yields null rather than an exception, so callers holding an optional
            // address simply get no model.
            if (toConvert == null)
            {
                return null;
            }
            if (toConvert is MobileAddress mobileAdress)
            {
                return new MutualizedAddressViewModel(mobileAdress, workflowContext);
            }
            if (toConvert is WebAddress webAddress)
            {
                return new MutualizedAddressViewModel(webAddress, workflowContext);
            }
            // Any other type, including a MutualizedAddressViewModel itself, is rejected, and the
            // full name of its runtime type becomes the exception message.
            throw new NotSupportedException(ReflectionExtensions.GetRuntimeType<object>(toConvert).FullName);
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="MutualizedAddressViewModel"/> is geocoded.
        /// </summary>
        /// <value><c>true</c> if this instance is geocoded; otherwise, <c>false</c>.</value>
        [XmlIgnore, JsonIgnore]
        internal bool IsGeocoded
        {
            get
            {
                // A missing axis means the address is not geocoded, even when the other axis has a
                // value.
                if (Longitude == null || Latitude == null)
                {
                    return false;
                }
                // new decimal(0, 0, 0, false, 1) is zero written with one decimal place. Both axes
                // equal to it count as the origin placeholder and are not geocoded, while a single
                // zero axis still counts as geocoded.
                if (Longitude == (FlowNumeric)new decimal(0, 0, 0, false, 1) && Latitude == (FlowNumeric)new decimal(0, 0, 0, false, 1))
                {
                    return false;
                }
                return true;
            }
        }
    }
}
