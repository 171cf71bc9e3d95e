/*
 * Defines an address record for XML serialization, with its root element placed in the
 * TorreRix.Engine.API.DispatchWeb namespace. Name, street, postal, contact and phone data are
 * plain strings. Optional ids are nullable ints, coordinates are a GeoData object, and custom
 * comment fields are key/value string pairs. Four additional lines and four labels are numbered
 * one to four.
 */
using TorreRix.Engine.Core.API;
using System;
using System.Xml.Serialization;

namespace TorreRix.Engine.API.DispatchWeb
{
    /// <summary>
    /// The namespace applies only when Address is the document root, and a document read back must
    /// use the same namespace string.
    /// </summary>
    [XmlRoot(Namespace = "TorreRix.Engine.API.DispatchWeb")]
    public class Address
    {
        public string Name { get; set; }

        public string AddressLine1 { get; set; }

        public string AddressLine2 { get; set; }

        public string No { get; set; }

        public string Street { get; set; }

        public string PostalCode { get; set; }

        public string City { get; set; }

        /// <summary>
        /// Nullable, so a missing value stays null instead of 0, as do AddressId and
        /// InternalShipmentAddressId below.
        /// </summary>
        public System.Nullable<int> CityID { get; set; }

        public string Sector { get; set; }

        public string Country { get; set; }

        public string Contact { get; set; }

        public string Telephone1 { get; set; }

        public string Telephone2 { get; set; }

        public string Telephone3 { get; set; }

        public string EMail { get; set; }

        public string Fax { get; set; }

        public GeoData GeoXY { get; set; }

        public bool SaveToAdressBook { get; set; }

        public string ExternCode { get; set; }

        /// <summary>
        /// Null unless assigned, and each element holds one key and value string.
        /// </summary>
        public KeyValuePairOfstringstring[] CustomCommentFields { get; set; }

        public string AdditionalAddressLine1 { get; set; }

        public string AdditionalAddressLine2 { get; set; }

        public string AdditionalAddressLine3 { get; set; }

        public string AdditionalAddressLine4 { get; set; }

        public string AdditionalAddressLabel1 { get; set; }

        public string AdditionalAddressLabel2 { get; set; }

        public string AdditionalAddressLabel3 { get; set; }

        public string AdditionalAddressLabel4 { get; set; }

        public System.Nullable<int> AddressId { get; set; }

        public System.Nullable<int> InternalShipmentAddressId { get; set; }

        public string OperationZoneCode { get; set; }

        public bool ByPassCityCheck { get; set; }
    }
}
