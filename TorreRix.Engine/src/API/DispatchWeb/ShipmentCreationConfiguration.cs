/*
 * Plain data holders for shipment-creation settings, plus a shipment event record and a
 * regular-order summary. ShipmentCreationConfiguration groups the other settings classes as nested
 * sections, so a caller reaches the package rules, for example, through
 * configuration.PackageConfiguration.FillByBarcodeScan. Every member is a private field behind a
 * get/set property that stores and returns the value unchanged, with no validation, events or
 * defaults beyond the language's own. No object here shares state with another unless the caller
 * assigns the same instance to more than one property.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchWeb
{
    /// <summary>
    /// No constructor or initializer creates the nested sections, so each starts as null. Reading
    /// PricingConfiguration.UserCanSeePrices on a fresh instance throws NullReferenceException
    /// until PricingConfiguration is assigned.
    /// </summary>
    public class ShipmentCreationConfiguration
    {
        private ShipmentCreationAddressConfiguration addressConfiguration;
        private ShipmentCreationPackageConfiguration packageConfiguration;
        private ShipmentCreationGeneralConditionOfSaleConfiguration generalSaleCondition;
        /// <summary>
        /// Pickup and delivery use the same reference type. If one ShipmentDateConfiguration
        /// instance is assigned to both properties, a change made through either is seen through
        /// the other.
        /// </summary>
        private ShipmentDateConfiguration pickupDateConfiguration;
        private ShipmentDateConfiguration deliveryDateConfiguration;
        private ShipmentCreationPricingConfiguration pricingConfiguration;
        private ShipmentCommentConfig commentConfiguration;
        private ShipmentCreationCommonOptions commonOption;
        private ShipmentCreationEcommerceOptions ecommerceOptions;

        public ShipmentCreationAddressConfiguration AddressConfiguration { get => this.addressConfiguration; set => this.addressConfiguration = value; }
        public ShipmentCreationPackageConfiguration PackageConfiguration { get => this.packageConfiguration; set => this.packageConfiguration = value; }
        public ShipmentCreationGeneralConditionOfSaleConfiguration GeneralSaleCondition { get => this.generalSaleCondition; set => this.generalSaleCondition = value; }
        public ShipmentDateConfiguration PickupDateConfiguration { get => this.pickupDateConfiguration; set => this.pickupDateConfiguration = value; }
        public ShipmentDateConfiguration DeliveryDateConfiguration { get => this.deliveryDateConfiguration; set => this.deliveryDateConfiguration = value; }
        public ShipmentCreationPricingConfiguration PricingConfiguration { get => this.pricingConfiguration; set => this.pricingConfiguration = value; }
        public ShipmentCommentConfig CommentConfiguration { get => this.commentConfiguration; set => this.commentConfiguration = value; }
        public ShipmentCreationCommonOptions CommonOption { get => this.commonOption; set => this.commonOption = value; }
        public ShipmentCreationEcommerceOptions EcommerceOptions { get => this.ecommerceOptions; set => this.ecommerceOptions = value; }
    }

    /// <summary>
    /// All three flags start as false, so a new instance has every e-commerce option off until a
    /// caller sets it.
    /// </summary>
    public class ShipmentCreationEcommerceOptions
    {
        private bool createOrdererToSaveUserCoordinates;
        private bool enableSimplifiedQuotationIfNoPrice;
        private bool suggestUserCreationAfterPayment;

        public bool CreateOrdererToSaveUserCoordinates { get => this.createOrdererToSaveUserCoordinates; set => this.createOrdererToSaveUserCoordinates = value; }
        public bool EnableSimplifiedQuotationIfNoPrice { get => this.enableSimplifiedQuotationIfNoPrice; set => this.enableSimplifiedQuotationIfNoPrice = value; }
        public bool SuggestUserCreationAfterPayment { get => this.suggestUserCreationAfterPayment; set => this.suggestUserCreationAfterPayment = value; }
    }

    public class ShipmentCreationGeneralConditionOfSaleConfiguration
    {
        /// <summary>
        /// The URL is held as a plain string with no format check. Null and empty values are both
        /// accepted.
        /// </summary>
        private string url;
        /// <summary>
        /// This flag is independent of Url: the class does not require a URL when acceptance is
        /// demanded.
        /// </summary>
        private bool userMustAcceptConditions;

        public string Url { get => this.url; set => this.url = value; }
        public bool UserMustAcceptConditions { get => this.userMustAcceptConditions; set => this.userMustAcceptConditions = value; }
    }

    /// <summary>
    /// The seven flags and the unit string are not tied to one another. For example, nothing here
    /// stops PackageMandatory being true while PackageAllowed is false. Any consistency between
    /// them has to be kept by the code that sets or reads them.
    /// </summary>
    public class ShipmentCreationPackageConfiguration
    {
        private bool packageAllowed;
        private bool packageMandatory;
        private bool freePackageNatureIsAllowed;
        /// <summary>
        /// This is free text and null on a new instance. No list of accepted units is enforced
        /// here.
        /// </summary>
        private string defaultSizeUnit;
        private bool weightIsMandatory;
        private bool fillByPackageFamily;
        private bool fillByBarcodeScan;
        private bool inputPackageReferenceIsAllowed;

        public bool PackageAllowed { get => this.packageAllowed; set => this.packageAllowed = value; }
        public bool PackageMandatory { get => this.packageMandatory; set => this.packageMandatory = value; }
        public bool FreePackageNatureIsAllowed { get => this.freePackageNatureIsAllowed; set => this.freePackageNatureIsAllowed = value; }
        public string DefaultSizeUnit { get => this.defaultSizeUnit; set => this.defaultSizeUnit = value; }
        public bool WeightIsMandatory { get => this.weightIsMandatory; set => this.weightIsMandatory = value; }
        public bool FillByPackageFamily { get => this.fillByPackageFamily; set => this.fillByPackageFamily = value; }
        public bool FillByBarcodeScan { get => this.fillByBarcodeScan; set => this.fillByBarcodeScan = value; }
        public bool InputPackageReferenceIsAllowed { get => this.inputPackageReferenceIsAllowed; set => this.inputPackageReferenceIsAllowed = value; }
    }

    public class ShipmentCreationPricingConfiguration
    {
        private bool userCanSeePrices;
        private bool userCanAddSubServices;
        private bool userCanSelectCashOnDelivery;
        /// <summary>
        /// Like the other pricing flags, this one defaults to false and is not checked against
        /// UserCanSeePrices or any other member.
        /// </summary>
        private bool shipmentWithoutPriceAreNotAllowed;
        private bool cashOnDeliveryIsAllowed;
        /// <summary>
        /// The getter returns the stored List itself, not a copy. Calling Add or Remove on the
        /// returned list changes this configuration's contents directly. The field is null until a
        /// list is assigned.
        /// </summary>
        private List<PaymentTerm> cashOnDeliveryPaymentTerm;
        private bool roundTripMustCreateTwoShipments;
        private bool userCanSeeTotalDistance;
        private bool useDispatchServiceColor;

        public bool UserCanSeePrices { get => this.userCanSeePrices; set => this.userCanSeePrices = value; }
        public bool UserCanAddSubServices { get => this.userCanAddSubServices; set => this.userCanAddSubServices = value; }
        public bool UserCanSelectCashOnDelivery { get => this.userCanSelectCashOnDelivery; set => this.userCanSelectCashOnDelivery = value; }
        public bool ShipmentWithoutPriceAreNotAllowed { get => this.shipmentWithoutPriceAreNotAllowed; set => this.shipmentWithoutPriceAreNotAllowed = value; }
        /// <summary>
        /// CashOnDeliveryIsAllowed and UserCanSelectCashOnDelivery are separate flags. Setting one
        /// does not change the other, and neither creates or clears CashOnDeliveryPaymentTerm.
        /// </summary>
        public bool CashOnDeliveryIsAllowed { get => this.cashOnDeliveryIsAllowed; set => this.cashOnDeliveryIsAllowed = value; }
        public List<PaymentTerm> CashOnDeliveryPaymentTerm { get => this.cashOnDeliveryPaymentTerm; set => this.cashOnDeliveryPaymentTerm = value; }
        public bool RoundTripMustCreateTwoShipments { get => this.roundTripMustCreateTwoShipments; set => this.roundTripMustCreateTwoShipments = value; }
        public bool UserCanSeeTotalDistance { get => this.userCanSeeTotalDistance; set => this.userCanSeeTotalDistance = value; }
        public bool UseDispatchServiceColor { get => this.useDispatchServiceColor; set => this.useDispatchServiceColor = value; }
    }

    public class ShipmentDateConfiguration
    {
        private bool userCanSetDate;
        /// <summary>
        /// This is a raw int with no range check, and a new instance holds 0. Code that reads it
        /// must handle any value a caller or deserializer stores.
        /// </summary>
        private int defaultDateCondition;
        /// <summary>
        /// The condition flags are independent of DefaultDateCondition. Nothing here checks that
        /// the default corresponds to a condition the user is allowed to set.
        /// </summary>
        private bool userCanSetAsPossibleDate;
        private bool userCanSetBeforeDateCondition;
        private bool userCanSetAtDateCondition;
        private bool userCanSetAfterDateCondition;
        private bool userCanSetADateSlot;

        public bool UserCanSetDate { get => this.userCanSetDate; set => this.userCanSetDate = value; }
        public int DefaultDateCondition { get => this.defaultDateCondition; set => this.defaultDateCondition = value; }
        public bool UserCanSetAsPossibleDate { get => this.userCanSetAsPossibleDate; set => this.userCanSetAsPossibleDate = value; }
        public bool UserCanSetBeforeDateCondition { get => this.userCanSetBeforeDateCondition; set => this.userCanSetBeforeDateCondition = value; }
        public bool UserCanSetAtDateCondition { get => this.userCanSetAtDateCondition; set => this.userCanSetAtDateCondition = value; }
        public bool UserCanSetAfterDateCondition { get => this.userCanSetAfterDateCondition; set => this.userCanSetAfterDateCondition = value; }
        public bool UserCanSetADateSlot { get => this.userCanSetADateSlot; set => this.userCanSetADateSlot = value; }
    }

    public class ShipmentEvent
    {
        private Status status;
        /// <summary>
        /// Date is nullable, so an event can carry no timestamp. It is kept apart from LocalDate,
        /// and the class does not keep the two in step.
        /// </summary>
        private System.DateTime? date;
        private string detail;
        private string comment;
        private GeoData gPSData;
        /// <summary>
        /// The code strings are stored as given, with no lookup or format check, and are null until
        /// set.
        /// </summary>
        private string substateCode;
        private Date localDate;
        private string eventName;
        private string dispatchStatusCode;

        public Status Status { get => this.status; set => this.status = value; }
        public System.DateTime? Date { get => this.date; set => this.date = value; }
        public string Detail { get => this.detail; set => this.detail = value; }
        public string Comment { get => this.comment; set => this.comment = value; }
        public GeoData GPSData { get => this.gPSData; set => this.gPSData = value; }
        public string SubstateCode { get => this.substateCode; set => this.substateCode = value; }
        public Date LocalDate { get => this.localDate; set => this.localDate = value; }
        public string EventName { get => this.eventName; set => this.eventName = value; }
        public string DispatchStatusCode { get => this.dispatchStatusCode; set => this.dispatchStatusCode = value; }
    }

    public class ShipmentRegularOrderInfo
    {
        /// <summary>
        /// Both ints start at 0. There is no check that the id refers to an existing order or that
        /// the tracking mode falls within any range.
        /// </summary>
        private int regularOrderId;
        private int trackingMode;
        /// <summary>
        /// Code and label are independent strings. Setting RegularOrderId does not fill them, so
        /// any combination of the three fields can be present.
        /// </summary>
        private string regularOrderCode;
        private string regularOrderLabel;

        public int RegularOrderId { get => this.regularOrderId; set => this.regularOrderId = value; }
        public int TrackingMode { get => this.trackingMode; set => this.trackingMode = value; }
        public string RegularOrderCode { get => this.regularOrderCode; set => this.regularOrderCode = value; }
        public string RegularOrderLabel { get => this.regularOrderLabel; set => this.regularOrderLabel = value; }
    }
}
