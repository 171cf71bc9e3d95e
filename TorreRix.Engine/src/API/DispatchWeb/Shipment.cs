/*
 * Holds the data of one shipment as a mutable object: identity keys, addresses, references,
 * pricing, status, appointment slots, cash-on-delivery, billing and tracking details. Each private
 * field is exposed by one get/set property, and no member computes, validates or synchronizes
 * anything, so related values such as a flag and its matching data stay independent of each other.
 * The class declares no constructor, so every field starts at its language default (null, false or
 * 0) until a caller assigns it. Collection properties hand out the stored reference, so callers
 * that read them share the same list or array as the shipment.
 */
using TorreRix.Engine.Core.API;
using System;
using System.Collections.Generic;
using SubService = TorreRix.Engine.API.DispatchMobile.SubService;

namespace TorreRix.Engine.API.DispatchWeb
{
	/// <summary>
	/// Every property is publicly settable, so any holder of a reference can change any field; a
	/// caller that keeps an instance after passing it elsewhere will see those changes.
	/// </summary>
	public class Shipment
	{
		private string trackId;

		/// <summary>
		/// Nullable, so null means no identifier has been assigned, which is distinct from 0;
		/// reading Id.Value while it is null throws InvalidOperationException, so check HasValue
		/// first.
		/// </summary>
		private int? id;

		private string clientCode;

		private bool customerHasEquivalence;

		private string clientDescription;

		private Address billAddress;

		private Address fromAddress;

		private Address toAddress;

		private string reference1;

		private string reference2;

		private string reference3;

		private string serviceCode;

		private bool serviceHasEquivalence;

		private bool shipmentIsRoundTrip;

		/// <summary>
		/// Price and priceWithTaxes are stored separately and neither is derived from the other:
		/// setting Price to 100 leaves PriceWithTaxes at 0 until it is set too.
		/// </summary>
		private double price;

		private double priceWithTaxes;

		/// <summary>
		/// Null until assigned; kept apart from totalSizeByUnit, and nothing here reconciles the
		/// two.
		/// </summary>
		private List<string> units;

		private List<Package> packages;

		/// <summary>
		/// The Status object is held independently of shipmentStatusCode and shipmentStatusLabel;
		/// assigning one does not update the others, so a caller that changes the status must set
		/// all three to keep them consistent.
		/// </summary>
		private Status shipmentStatus;

		private string receiptNumber;

		private List<ShipmentEvent> shipmentEventList;

		private string comment1;

		private string comment2;

		private string comment3;

		private string comment4;

		private string comment5;

		private string comment6;

		private string comment7;

		private string comment8;

		private string transactionId;

		private string shipmentStatusCode;

		private string shipmentStatusLabel;

		private string driverCode;

		private string driverName;

		/// <summary>
		/// Both ids are nullable like id, so null marks "not set" rather than 0.
		/// </summary>
		private int? quoteId;

		private int? internalId;

		private DateTime? creationDate;

		private string notes;

		private Anomaly pickupAnomaly;

		private Anomaly deliveryAnomaly;

		/// <summary>
		/// The getter returns the stored array itself, so writing an element through
		/// CustomCommentFields changes this shipment; the array stays null until assigned.
		/// </summary>
		private KeyValuePairOfstringstring[] customCommentFields;

		private bool serviceAllowsMapTracking;

		private string serviceLabel;

		private string reference1Label;

		private string reference2Label;

		private string reference3Label;

		private Dispute dispute;

		/// <summary>
		/// The two appointment flags are independent: RDVHasBeenTaken can be true while
		/// ServiceRequiredRDV is false, since no setter checks the other.
		/// </summary>
		private bool serviceRequiredRdv;

		private bool rdvHasBeenTaken;

		/// <summary>
		/// Three states: null, true and false. A test such as DistributionMode == true treats null
		/// the same as false, while .Value on null throws.
		/// </summary>
		private bool? distributionMode;

		private List<UnitQuantity> totalSizeByUnit;

		private string ordererName;

		private string ordererCode;

		private string serviceComment;

		private int index;

		/// <summary>
		/// Held as decimal while the other amounts in this class are double, so combining it with
		/// them needs an explicit conversion.
		/// </summary>
		private decimal gazEmission;

		/// <summary>
		/// Hours and minutes are two separate ints with no normalization: a duration of 1 h 30 is
		/// stored as 1 and 30, and setting MinuteDurationPart to 90 keeps 90 rather than carrying
		/// into hours; a total in minutes is 1 * 60 + 30 = 90.
		/// </summary>
		private int hourDurationPart;

		private int minuteDurationPart;

		/// <summary>
		/// Not computed from price and oilSurcharge: with Price 100 and OilSurcharge 5 this stays 0
		/// until a caller assigns it.
		/// </summary>
		private double priceWithOilSurcharg;

		private List<SubService> subServices;

		/// <summary>
		/// Two pickup and two delivery slots are kept as four independent references; nothing here
		/// orders them or checks that slot 2 follows slot 1.
		/// </summary>
		private AppointmentTimeSlot pickupAppointmentTimeSlot1;

		private AppointmentTimeSlot pickupAppointmentTimeSlot2;

		private AppointmentTimeSlot deliveryAppointmentTimeSlot1;

		private AppointmentTimeSlot deliveryAppointmentTimeSlot2;

		/// <summary>
		/// Nullable, so an unknown distance (null) is kept apart from a measured distance of 0.
		/// </summary>
		private double? distance;

		private AlertOnShipmentProgress alertOnShipmentProgress;

		private string secretCode;

		/// <summary>
		/// The cash-on-delivery fields do not depend on one another: setting HasCashOnDelivery to
		/// false leaves any stored amount, mode and labels in place, so readers should check the
		/// flag before using them.
		/// </summary>
		private bool hasCashOnDelivery;

		private double cashOnDeliveryAmount;

		/// <summary>
		/// An int code with no values defined in this class; it is stored as given, and
		/// cashOnDeliveryLabelAmountPaimentMode is a separate string that is not derived from it.
		/// </summary>
		private int cashOnDeliveryAmountPaimentMode;

		private string cashOnDeliveryLabel;

		private string subContractorTrakingUrl;

		private string signAtPickup;

		private string signAtDelivery;

		private double oilSurcharge;

		private double ecoTaxe;

		/// <summary>
		/// Customer and service custom fields are two distinct lists; both start null, and adding
		/// to one never affects the other.
		/// </summary>
		private List<CustomField> customerCustomFieldsList;

		private List<CustomField> serviceCustomFieldsList;

		/// <summary>
		/// Billed and billDownLoadId are set independently, so a shipment can carry an id while
		/// Billed is still false, or the reverse.
		/// </summary>
		private bool billed;

		private string billDownLoadId;

		private string agencyCode;

		private string currencyCode;

		private ShipmentRegularOrderInfo regularOrderInfo;

		private string cashOnDeliveryLabelAmountPaimentMode;

		private string temperaturesGraphicsUrl;

		private string guidTemporaryShipment;

		private BulkBreaking bulkBreakingInformation;

		private string subcontractorTrackId;

		private bool isQuoteUnderApproval;

		/// <summary>
		/// A plain flag with no effect inside this class; pickupSchedules, deliverySchedules and
		/// the appointment slots are stored whatever its value.
		/// </summary>
		private bool advancedDateMode;

		private ShipmentSchedule pickupSchedules;

		private ShipmentSchedule deliverySchedules;

		private string delegateOrdererCode;

		private List<GeoDeviceAlertRevocation> geoDeviceAlertRevocations;

		private TransportAirData transportAirData;

		/// <summary>
		/// hasBankData is not derived from bankData: it can be true while bankData is null, so code
		/// that reads BankData should test for null itself.
		/// </summary>
		private TransportBankData bankData;

		private bool hasBankData;

		/// <summary>
		/// Null until assigned; the getter returns the stored list, so an Add through the property
		/// changes this shipment.
		/// </summary>
		private List<string> additionalEmailsOnQuoteCreation;

		private string trackingUrl;

		/// <summary>
		/// Every property below follows this pattern: the getter returns the field and the setter
		/// stores value with no check, so null, empty or out-of-range input is accepted as given.
		/// </summary>
		public string TrackId
		{
			get
			{
				return this.trackId;
			}
			set
			{
				this.trackId = value;
			}
		}

		public int? Id
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}

		public string ClientCode
		{
			get
			{
				return this.clientCode;
			}
			set
			{
				this.clientCode = value;
			}
		}

		public bool CustomerHasEquivalence
		{
			get
			{
				return this.customerHasEquivalence;
			}
			set
			{
				this.customerHasEquivalence = value;
			}
		}

		public string ClientDescription
		{
			get
			{
				return this.clientDescription;
			}
			set
			{
				this.clientDescription = value;
			}
		}

		public Address BillAddress
		{
			get
			{
				return this.billAddress;
			}
			set
			{
				this.billAddress = value;
			}
		}

		public Address FromAddress
		{
			get
			{
				return this.fromAddress;
			}
			set
			{
				this.fromAddress = value;
			}
		}

		public Address ToAddress
		{
			get
			{
				return this.toAddress;
			}
			set
			{
				this.toAddress = value;
			}
		}

		public string Reference1
		{
			get
			{
				return this.reference1;
			}
			set
			{
				this.reference1 = value;
			}
		}

		public string Reference2
		{
			get
			{
				return this.reference2;
			}
			set
			{
				this.reference2 = value;
			}
		}

		public string Reference3
		{
			get
			{
				return this.reference3;
			}
			set
			{
				this.reference3 = value;
			}
		}

		public string ServiceCode
		{
			get
			{
				return this.serviceCode;
			}
			set
			{
				this.serviceCode = value;
			}
		}

		public bool ServiceHasEquivalence
		{
			get
			{
				return this.serviceHasEquivalence;
			}
			set
			{
				this.serviceHasEquivalence = value;
			}
		}

		public bool ShipmentIsRoundTrip
		{
			get
			{
				return this.shipmentIsRoundTrip;
			}
			set
			{
				this.shipmentIsRoundTrip = value;
			}
		}

		public double Price
		{
			get
			{
				return this.price;
			}
			set
			{
				this.price = value;
			}
		}

		public double PriceWithTaxes
		{
			get
			{
				return this.priceWithTaxes;
			}
			set
			{
				this.priceWithTaxes = value;
			}
		}

		/// <summary>
		/// Returns the stored list reference rather than a copy, so a caller that sorts or clears
		/// it changes this shipment's units.
		/// </summary>
		public List<string> Units
		{
			get
			{
				return this.units;
			}
			set
			{
				this.units = value;
			}
		}

		public List<Package> Packages
		{
			get
			{
				return this.packages;
			}
			set
			{
				this.packages = value;
			}
		}

		public Status ShipmentStatus
		{
			get
			{
				return this.shipmentStatus;
			}
			set
			{
				this.shipmentStatus = value;
			}
		}

		public string ReceiptNumber
		{
			get
			{
				return this.receiptNumber;
			}
			set
			{
				this.receiptNumber = value;
			}
		}

		/// <summary>
		/// The event list starts null, so a caller must assign a list before calling Add through
		/// this property or a NullReferenceException follows.
		/// </summary>
		public List<ShipmentEvent> ShipmentEventList
		{
			get
			{
				return this.shipmentEventList;
			}
			set
			{
				this.shipmentEventList = value;
			}
		}

		public string Comment1
		{
			get
			{
				return this.comment1;
			}
			set
			{
				this.comment1 = value;
			}
		}

		public string Comment2
		{
			get
			{
				return this.comment2;
			}
			set
			{
				this.comment2 = value;
			}
		}

		public string Comment3
		{
			get
			{
				return this.comment3;
			}
			set
			{
				this.comment3 = value;
			}
		}

		public string Comment4
		{
			get
			{
				return this.comment4;
			}
			set
			{
				this.comment4 = value;
			}
		}

		public string Comment5
		{
			get
			{
				return this.comment5;
			}
			set
			{
				this.comment5 = value;
			}
		}

		public string Comment6
		{
			get
			{
				return this.comment6;
			}
			set
			{
				this.comment6 = value;
			}
		}

		public string Comment7
		{
			get
			{
				return this.comment7;
			}
			set
			{
				this.comment7 = value;
			}
		}

		public string Comment8
		{
			get
			{
				return this.comment8;
			}
			set
			{
				this.comment8 = value;
			}
		}

		/// <summary>
		/// The property name is TransactionID while the field is transactionId; code that looks the
		/// property up by name must use TransactionID.
		/// </summary>
		public string TransactionID
		{
			get
			{
				return this.transactionId;
			}
			set
			{
				this.transactionId = value;
			}
		}

		public string ShipmentStatusCode
		{
			get
			{
				return this.shipmentStatusCode;
			}
			set
			{
				this.shipmentStatusCode = value;
			}
		}

		public string ShipmentStatusLabel
		{
			get
			{
				return this.shipmentStatusLabel;
			}
			set
			{
				this.shipmentStatusLabel = value;
			}
		}

		public string DriverCode
		{
			get
			{
				return this.driverCode;
			}
			set
			{
				this.driverCode = value;
			}
		}

		public string DriverName
		{
			get
			{
				return this.driverName;
			}
			set
			{
				this.driverName = value;
			}
		}

		public int? QuoteId
		{
			get
			{
				return this.quoteId;
			}
			set
			{
				this.quoteId = value;
			}
		}

		public int? InternalId
		{
			get
			{
				return this.internalId;
			}
			set
			{
				this.internalId = value;
			}
		}

		public DateTime? CreationDate
		{
			get
			{
				return this.creationDate;
			}
			set
			{
				this.creationDate = value;
			}
		}

		public string Notes
		{
			get
			{
				return this.notes;
			}
			set
			{
				this.notes = value;
			}
		}

		public Anomaly PickupAnomaly
		{
			get
			{
				return this.pickupAnomaly;
			}
			set
			{
				this.pickupAnomaly = value;
			}
		}

		public Anomaly DeliveryAnomaly
		{
			get
			{
				return this.deliveryAnomaly;
			}
			set
			{
				this.deliveryAnomaly = value;
			}
		}

		/// <summary>
		/// Returns the array reference itself; replacing the whole array needs the setter, while
		/// changing an element goes through the shared array.
		/// </summary>
		public KeyValuePairOfstringstring[] CustomCommentFields
		{
			get
			{
				return this.customCommentFields;
			}
			set
			{
				this.customCommentFields = value;
			}
		}

		public bool ServiceAllowsMapTracking
		{
			get
			{
				return this.serviceAllowsMapTracking;
			}
			set
			{
				this.serviceAllowsMapTracking = value;
			}
		}

		public string ServiceLabel
		{
			get
			{
				return this.serviceLabel;
			}
			set
			{
				this.serviceLabel = value;
			}
		}

		public string Reference1Label
		{
			get
			{
				return this.reference1Label;
			}
			set
			{
				this.reference1Label = value;
			}
		}

		public string Reference2Label
		{
			get
			{
				return this.reference2Label;
			}
			set
			{
				this.reference2Label = value;
			}
		}

		public string Reference3Label
		{
			get
			{
				return this.reference3Label;
			}
			set
			{
				this.reference3Label = value;
			}
		}

		public Dispute Dispute
		{
			get
			{
				return this.dispute;
			}
			set
			{
				this.dispute = value;
			}
		}

		public bool ServiceRequiredRDV
		{
			get
			{
				return this.serviceRequiredRdv;
			}
			set
			{
				this.serviceRequiredRdv = value;
			}
		}

		public bool RDVHasBeenTaken
		{
			get
			{
				return this.rdvHasBeenTaken;
			}
			set
			{
				this.rdvHasBeenTaken = value;
			}
		}

		public bool? DistributionMode
		{
			get
			{
				return this.distributionMode;
			}
			set
			{
				this.distributionMode = value;
			}
		}

		public List<UnitQuantity> TotalSizeByUnit
		{
			get
			{
				return this.totalSizeByUnit;
			}
			set
			{
				this.totalSizeByUnit = value;
			}
		}

		public string OrdererName
		{
			get
			{
				return this.ordererName;
			}
			set
			{
				this.ordererName = value;
			}
		}

		public string OrdererCode
		{
			get
			{
				return this.ordererCode;
			}
			set
			{
				this.ordererCode = value;
			}
		}

		public string ServiceComment
		{
			get
			{
				return this.serviceComment;
			}
			set
			{
				this.serviceComment = value;
			}
		}

		/// <summary>
		/// A plain int that starts at 0; nothing in this class ties it to a position in any list.
		/// </summary>
		public int Index
		{
			get
			{
				return this.index;
			}
			set
			{
				this.index = value;
			}
		}

		public decimal GazEmission
		{
			get
			{
				return this.gazEmission;
			}
			set
			{
				this.gazEmission = value;
			}
		}

		public int HourDurationPart
		{
			get
			{
				return this.hourDurationPart;
			}
			set
			{
				this.hourDurationPart = value;
			}
		}

		public int MinuteDurationPart
		{
			get
			{
				return this.minuteDurationPart;
			}
			set
			{
				this.minuteDurationPart = value;
			}
		}

		public double PriceWithOilSurcharg
		{
			get
			{
				return this.priceWithOilSurcharg;
			}
			set
			{
				this.priceWithOilSurcharg = value;
			}
		}

		public List<SubService> SubServices
		{
			get
			{
				return this.subServices;
			}
			set
			{
				this.subServices = value;
			}
		}

		public AppointmentTimeSlot PickupAppointmentTimeSlot1
		{
			get
			{
				return this.pickupAppointmentTimeSlot1;
			}
			set
			{
				this.pickupAppointmentTimeSlot1 = value;
			}
		}

		public AppointmentTimeSlot PickupAppointmentTimeSlot2
		{
			get
			{
				return this.pickupAppointmentTimeSlot2;
			}
			set
			{
				this.pickupAppointmentTimeSlot2 = value;
			}
		}

		public AppointmentTimeSlot DeliveryAppointmentTimeSlot1
		{
			get
			{
				return this.deliveryAppointmentTimeSlot1;
			}
			set
			{
				this.deliveryAppointmentTimeSlot1 = value;
			}
		}

		public AppointmentTimeSlot DeliveryAppointmentTimeSlot2
		{
			get
			{
				return this.deliveryAppointmentTimeSlot2;
			}
			set
			{
				this.deliveryAppointmentTimeSlot2 = value;
			}
		}

		public double? Distance
		{
			get
			{
				return this.distance;
			}
			set
			{
				this.distance = value;
			}
		}

		public AlertOnShipmentProgress AlertOnShipmentProgress
		{
			get
			{
				return this.alertOnShipmentProgress;
			}
			set
			{
				this.alertOnShipmentProgress = value;
			}
		}

		/// <summary>
		/// Stored and returned as a plain string with no transformation.
		/// </summary>
		public string SecretCode
		{
			get
			{
				return this.secretCode;
			}
			set
			{
				this.secretCode = value;
			}
		}

		/// <summary>
		/// Reading this does not guarantee that CashOnDeliveryAmount is non-zero or that
		/// CashOnDeliveryLabel is set; each is assigned on its own.
		/// </summary>
		public bool HasCashOnDelivery
		{
			get
			{
				return this.hasCashOnDelivery;
			}
			set
			{
				this.hasCashOnDelivery = value;
			}
		}

		public double CashOnDeliveryAmount
		{
			get
			{
				return this.cashOnDeliveryAmount;
			}
			set
			{
				this.cashOnDeliveryAmount = value;
			}
		}

		public int CashOnDeliveryAmountPaimentMode
		{
			get
			{
				return this.cashOnDeliveryAmountPaimentMode;
			}
			set
			{
				this.cashOnDeliveryAmountPaimentMode = value;
			}
		}

		public string CashOnDeliveryLabel
		{
			get
			{
				return this.cashOnDeliveryLabel;
			}
			set
			{
				this.cashOnDeliveryLabel = value;
			}
		}

		/// <summary>
		/// Separate from TrackingUrl; setting one leaves the other as it was.
		/// </summary>
		public string SubContractorTrakingUrl
		{
			get
			{
				return this.subContractorTrakingUrl;
			}
			set
			{
				this.subContractorTrakingUrl = value;
			}
		}

		public string SignAtPickup
		{
			get
			{
				return this.signAtPickup;
			}
			set
			{
				this.signAtPickup = value;
			}
		}

		public string SignAtDelivery
		{
			get
			{
				return this.signAtDelivery;
			}
			set
			{
				this.signAtDelivery = value;
			}
		}

		public double OilSurcharge
		{
			get
			{
				return this.oilSurcharge;
			}
			set
			{
				this.oilSurcharge = value;
			}
		}

		public double EcoTaxe
		{
			get
			{
				return this.ecoTaxe;
			}
			set
			{
				this.ecoTaxe = value;
			}
		}

		/// <summary>
		/// Setter replaces the list reference; lists previously read through the getter keep
		/// pointing at the old list.
		/// </summary>
		public List<CustomField> CustomerCustomFieldsList
		{
			get
			{
				return this.customerCustomFieldsList;
			}
			set
			{
				this.customerCustomFieldsList = value;
			}
		}

		public List<CustomField> ServiceCustomFieldsList
		{
			get
			{
				return this.serviceCustomFieldsList;
			}
			set
			{
				this.serviceCustomFieldsList = value;
			}
		}

		public bool Billed
		{
			get
			{
				return this.billed;
			}
			set
			{
				this.billed = value;
			}
		}

		public string BillDownLoadId
		{
			get
			{
				return this.billDownLoadId;
			}
			set
			{
				this.billDownLoadId = value;
			}
		}

		public string AgencyCode
		{
			get
			{
				return this.agencyCode;
			}
			set
			{
				this.agencyCode = value;
			}
		}

		public string CurrencyCode
		{
			get
			{
				return this.currencyCode;
			}
			set
			{
				this.currencyCode = value;
			}
		}

		public ShipmentRegularOrderInfo RegularOrderInfo
		{
			get
			{
				return this.regularOrderInfo;
			}
			set
			{
				this.regularOrderInfo = value;
			}
		}

		public string CashOnDeliveryLabelAmountPaimentMode
		{
			get
			{
				return this.cashOnDeliveryLabelAmountPaimentMode;
			}
			set
			{
				this.cashOnDeliveryLabelAmountPaimentMode = value;
			}
		}

		public string TemperaturesGraphicsUrl
		{
			get
			{
				return this.temperaturesGraphicsUrl;
			}
			set
			{
				this.temperaturesGraphicsUrl = value;
			}
		}

		public string GuidTemporaryShipment
		{
			get
			{
				return this.guidTemporaryShipment;
			}
			set
			{
				this.guidTemporaryShipment = value;
			}
		}

		public BulkBreaking BulkBreakingInformation
		{
			get
			{
				return this.bulkBreakingInformation;
			}
			set
			{
				this.bulkBreakingInformation = value;
			}
		}

		public string SubcontractorTrackId
		{
			get
			{
				return this.subcontractorTrackId;
			}
			set
			{
				this.subcontractorTrackId = value;
			}
		}

		public bool IsQuoteUnderApproval
		{
			get
			{
				return this.isQuoteUnderApproval;
			}
			set
			{
				this.isQuoteUnderApproval = value;
			}
		}

		public bool AdvancedDateMode
		{
			get
			{
				return this.advancedDateMode;
			}
			set
			{
				this.advancedDateMode = value;
			}
		}

		/// <summary>
		/// Pickup and delivery schedules are independent references and may be null even when
		/// appointment slots are set.
		/// </summary>
		public ShipmentSchedule PickupSchedules
		{
			get
			{
				return this.pickupSchedules;
			}
			set
			{
				this.pickupSchedules = value;
			}
		}

		public ShipmentSchedule DeliverySchedules
		{
			get
			{
				return this.deliverySchedules;
			}
			set
			{
				this.deliverySchedules = value;
			}
		}

		public string DelegateOrdererCode
		{
			get
			{
				return this.delegateOrdererCode;
			}
			set
			{
				this.delegateOrdererCode = value;
			}
		}

		public List<GeoDeviceAlertRevocation> GeoDeviceAlertRevocations
		{
			get
			{
				return this.geoDeviceAlertRevocations;
			}
			set
			{
				this.geoDeviceAlertRevocations = value;
			}
		}

		public TransportAirData TransportAirData
		{
			get
			{
				return this.transportAirData;
			}
			set
			{
				this.transportAirData = value;
			}
		}

		/// <summary>
		/// The property is named BankData while its field is bankData; HasBankData is a separate
		/// flag that the setter here does not change.
		/// </summary>
		public TransportBankData BankData
		{
			get
			{
				return this.bankData;
			}
			set
			{
				this.bankData = value;
			}
		}

		public bool HasBankData
		{
			get
			{
				return this.hasBankData;
			}
			set
			{
				this.hasBankData = value;
			}
		}

		public List<string> AdditionalEmailsOnQuoteCreation
		{
			get
			{
				return this.additionalEmailsOnQuoteCreation;
			}
			set
			{
				this.additionalEmailsOnQuoteCreation = value;
			}
		}

		/// <summary>
		/// Independent of subContractorTrakingUrl and subcontractorTrackId; each tracking value is
		/// stored as assigned.
		/// </summary>
		public string TrackingUrl
		{
			get
			{
				return this.trackingUrl;
			}
			set
			{
				this.trackingUrl = value;
			}
		}
	}
}
