#nullable enable

using System;

namespace TorreRix.Engine.API.DispatchWeb
{
    /// <summary>
    /// Shipment address section overall configuration
    /// </summary>
	public class ShipmentCreationAddressConfiguration
    {
        /// <summary>
        /// Name field
        /// </summary>
        public ShipmentAddressInfo? Name { get; set; }

        /// <summary>
        /// Street number field
        /// </summary>
        public ShipmentAddressInfo? StreetNumber { get; set; }

        /// <summary>
        /// Street field
        /// </summary>
        public ShipmentAddressInfo? Street { get; set; }

        /// <summary>
        /// Address 1 field
        /// </summary>
        public ShipmentAddressInfo? Address1 { get; set; }

        /// <summary>
        /// Address 2 field
        /// </summary>
        public ShipmentAddressInfo? Address2 { get; set; }

        /// <summary>
        /// Address zip field
        /// </summary>
        public ShipmentAddressInfo? Zip { get; set; }

        /// <summary>
        /// Address city field
        /// </summary>
        public ShipmentAddressInfo? City { get; set; }

        /// <summary>
        /// Address country field
        /// </summary>
        public ShipmentAddressInfo? Country { get; set; }

        /// <summary>
        /// Contact field
        /// </summary>
        public ShipmentAddressInfo? Contact { get; set; }

        /// <summary>
        /// Email field
        /// </summary>
        public ShipmentAddressInfo? Email { get; set; }


        /// <summary>
        /// Phone 1 field
        /// </summary>
        public ShipmentAddressInfo? Phone1 { get; set; }

        /// <summary>
        /// Phone 2 field
        /// </summary>
        public ShipmentAddressInfo? Phone2 { get; set; }

        /// <summary>
        /// Phone 3 field
        /// </summary>
        public ShipmentAddressInfo? Phone3 { get; set; }

        /// <summary>
        /// Additional freetext field
        /// </summary>
        public ShipmentAddressInfo? AdditionalAddressInformation1 { get; set; }

        /// <summary>
        /// Additional freetext field
        /// </summary>
        public ShipmentAddressInfo? AdditionalAddressInformation2 { get; set; }
        
        /// <summary>
        /// Additional freetext field
        /// </summary>
        public ShipmentAddressInfo? AdditionalAddressInformation3 { get; set; }

        /// <summary>
        /// Additional freetext field
        /// </summary>
        public ShipmentAddressInfo? AdditionalAddressInformation4 { get; set; }


        /// <summary>
        /// Use address normalization for this address
        /// </summary>
        public Boolean UseAddressNormalization { get; set; }



        /// <summary>
        /// Address normalization is required for this address
        /// </summary>
        public Boolean AddressNormalizationRequired { get; set; }

        /// <summary>
        /// Start map position
        /// </summary>
        public GeoData? StartMapPosition { get; set; }

        /// <summary>
        /// Force default address for shipment pick up location.
        /// </summary>
        public Boolean DefaultAddressMustBeUsedOnPickup { get; set; }

        /// <summary>
        /// Force default address for shipment delivery location.
        /// </summary>
        public Boolean DefaultAddressMustBeUsedOnDelivery { get; set; }

        /// <summary>
        /// Customer address.
        /// </summary>
        public Address? CustomerAddress { get; set; }

        /// <summary>
        /// Default orderer address.
        /// </summary>
        public Address? DefaultOrdererAddress { get; set; }

        /// <summary>
        /// Authorize customer user to find address by Autocomplete
        /// </summary>
        public Boolean UserCanFindAddressByAutoComplete { get; set; }


        /// <summary>
        /// Authorize user to see addresses on map
        /// </summary>
        public Boolean UserCanSeeAddressesOnMap { get; set; }
	}
}
