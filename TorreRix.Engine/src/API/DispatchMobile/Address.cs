/*
 * Holds one address, with contact details and delivery constraints, as a bag of settable
 * properties for XML serialization. When it is the root element, it is written in the
 * TorreRix.Engine.API.DispatchMobile XML namespace.
 */
using System;
using System.Xml.Serialization;
namespace TorreRix.Engine.API.DispatchMobile
{
    [XmlRoot(Namespace="TorreRix.Engine.API.DispatchMobile")]
    public class Address
    {
        public int AddressId { get; set; }
        public string Name { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string StreetNumber { get; set; }
        public string Street { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        /// <summary>
        /// These are plain doubles, not nullable, so an address without coordinates carries 0 for
        /// Latitude and Longitude instead of an absent value.
        /// </summary>
        public Double Latitude { get; set; }
        public Double Longitude { get; set; }
        public Boolean IsCheckpoint { get; set; }
        public string AddressExternalCode { get; set; }
        public string AddressComplement1 { get; set; }
        public string AddressComplement2 { get; set; }
        public string AddressComplement3 { get; set; }
        public string AddressComplement4 { get; set; }
        public string Contact { get; set; }
        public string ContactPhone { get; set; }
        public string ContactPhone2 { get; set; }
        public string ContactPhone3 { get; set; }
        public string CategoryCode { get; set; }
        public string Notes { get; set; }
        /// <summary>
        /// This is null unless set, and XmlSerializer leaves a null member out of the output.
        /// </summary>
        public AddressConstraints AddressConstraints { get; set; }
    }
}
