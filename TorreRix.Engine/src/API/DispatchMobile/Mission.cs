/*
 * Holds one mission's data as a plain mutable object. Each private field backs exactly one public
 * property whose getter returns the field and whose setter stores the incoming value unchanged. No
 * member validates, converts, derives or cross-checks anything, so an instance reports whatever
 * its last assignments put there. Fields never assigned keep the C# defaults: null for strings,
 * lists, arrays and nullable types; 0 for numbers; false for flags. Lists and the array are held
 * by reference, so this instance and every caller that set or read them share the same collection
 * object. No order of calls is required.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    using System.Collections.Generic;
    using System;
    using TorreRix.Engine.Core.API;
    
    
    public partial class Mission
    {
        
        /// <summary>
        /// ServiceCode, ServiceLabel and ServiceTypeCode are three independent strings. Nothing
        /// ties a label to its code, so assigning a new code leaves the previous label in place
        /// until it is assigned too.
        /// </summary>
        private string ServiceCodeField;
        
        private string ServiceLabelField;
        
        private string ServiceTypeCodeField;
        
        /// <summary>
        /// Defaults to false on a new instance. No other member reads or changes it.
        /// </summary>
        private bool SendBackField;
        
        /// <summary>
        /// Held as double, so decimal fractions such as 0.1 are not stored exactly and sums of many
        /// prices can drift by rounding. Distance is a decimal, and C# has no implicit conversion
        /// between double and decimal, so any arithmetic combining the two needs an explicit cast.
        /// </summary>
        private double BuyingPriceField;
        
        /// <summary>
        /// MissionNumber and InternalMissionID are both int and both start at 0. The class checks
        /// neither uniqueness nor sign. On a fresh instance 0 cannot be told apart from an
        /// explicitly assigned 0.
        /// </summary>
        private int MissionNumberField;
        
        private int InternalMissionIDField;
        
        private string CustomerLabelField;
        
        /// <summary>
        /// The cash-on-delivery flag and its amount are stored separately. Setting the flag to
        /// false does not clear the amount: after CashOnDelivery = false with CashOnDeliveryAmount
        /// = 25.5, both values still read back as assigned. Readers decide how to combine them.
        /// </summary>
        private bool CashOnDeliveryField;
        
        private double CashOnDeliveryAmountField;
        
        /// <summary>
        /// An array, so its length is fixed once created. The getter returns the stored array
        /// itself, so a caller that writes an element changes what this mission holds. Adding an
        /// entry means building a new array and passing it through the setter.
        /// </summary>
        private TorreRix.Engine.Core.API.KeyValuePairOfstringstring[] CustomCommentFieldsField;
        
        /// <summary>
        /// Null until assigned, so reading Packages.Count on a new instance throws
        /// NullReferenceException. Once set, Add or Remove calls made through any reference to the
        /// list change this mission's packages directly, because the getter hands out the stored
        /// list.
        /// </summary>
        private System.Collections.Generic.List<Package> PackagesField;
        
        private System.Collections.Generic.List<Size> SizesField;
        
        /// <summary>
        /// State and Substate are free strings. No pairing between them, and no allowed set of
        /// values, is enforced here.
        /// </summary>
        private string StateField;
        
        private string SubstateField;
        
        private string ReceiptField;
        
        /// <summary>
        /// Both points are stored exactly as assigned. They have no link to OriginPickupAddressId
        /// or OriginDeliveryAddressId, which are kept as separate ints.
        /// </summary>
        private Point PickedUpPointField;
        
        private Point DeliveryPointField;
        
        /// <summary>
        /// RoundId defaults to 0. IsRoundOrder is not derived from it: setting RoundId to 7 leaves
        /// IsRoundOrder false until it is assigned itself.
        /// </summary>
        private int RoundIdField;
        
        private string RoundLabelField;
        
        /// <summary>
        /// The three references are kept as six independent strings rather than a collection. A
        /// value can be set without its label and the reverse. A fourth pair would need its own
        /// field and property.
        /// </summary>
        private string Reference1LabelField;

        private string Reference1ValueField;

        private string Reference2LabelField;

        private string Reference2ValueField;

        private string Reference3LabelField;

        private string Reference3ValueField;

        /// <summary>
        /// CashOnDeliveryMode and CashOnDeliveryLabel sit alongside the separate
        /// CashOnDeliveryModeLabel and CashOnDeliveryModeCode fields. None of these four strings is
        /// computed from another, so each must be assigned on its own.
        /// </summary>
        private string CashOnDeliveryModeField;

        private string CashOnDeliveryLabelField;
        
        private OrderingParty OrderingPartyField;
        
        /// <summary>
        /// FileMissionCount and MissionIndex have no range check between them. An index of 5 with a
        /// count of 3 is accepted and read back unchanged. Whether the index counts from 0 or from
        /// 1 is not fixed by this class.
        /// </summary>
        private int FileMissionCountField;
        
        private int MissionIndexField;
        
        /// <summary>
        /// Each of the three CustomOrderParameter lists is declared next to a string field, but the
        /// class does not link a list to that string. Each list starts null and is shared by
        /// reference once assigned.
        /// </summary>
        private System.Collections.Generic.List<CustomOrderParameter> CustomCustomerParametersField;
        
        private string CustomerParameterConfigCodeField;
        
        private System.Collections.Generic.List<CustomOrderParameter> CustomServiceParametersField;
        
        private string ServiceParameterConfigCodeField;
        
        private System.Collections.Generic.List<CustomOrderParameter> CustomSubcontractorParametersField;
        
        private string SubcontractorCodeConfigEdiField;
        
        /// <summary>
        /// A plain int, so any value, negative ones included, is accepted. A new instance reports
        /// 0.
        /// </summary>
        private int TrackingModeField;
        
        /// <summary>
        /// This flag does not guard Packages: the list stays reachable and writable through its
        /// getter whatever the flag says.
        /// </summary>
        private bool PackageAddingAllowedField;
        
        private string CustomerCodeField;
        
        /// <summary>
        /// A List&lt;string&gt;, so it may hold null entries and duplicates. It keeps the order in
        /// which items were added.
        /// </summary>
        private System.Collections.Generic.List<string> CustomAddressComplementField;
        
        private Vehicle VehicleDetailField;
        
        private string SecretCodeField;
        
        /// <summary>
        /// ScanRequired is stored only. Nothing here compares it with Packages or any other member.
        /// </summary>
        private bool ScanRequiredField;
        
        /// <summary>
        /// The carriage-to-pay amount, mode and label follow the same separate-storage pattern as
        /// the cash-on-delivery members. The amount is a double, with the rounding behaviour
        /// described for BuyingPrice.
        /// </summary>
        private double CarriageToPayAmountField;
        
        private string CarriageToPayModeField;
        
        private string CarriageToPayLabelField;
        
        /// <summary>
        /// Nullable so that "no colour given" (null) is distinct from 0. How an int encodes a
        /// colour is not defined in this class.
        /// </summary>
        private System.Nullable<int> ServiceBackgroundColorField;
        
        private System.Nullable<int> ServiceTextColorField;
        
        /// <summary>
        /// MissionFiles starts null and, once assigned, is the caller's own list instance.
        /// </summary>
        private System.Collections.Generic.List<MissionFile> MissionFilesField;
        
        /// <summary>
        /// Both ids default to 0. No member resolves them to an address or checks them against the
        /// two Point fields.
        /// </summary>
        private int OriginPickupAddressIdField;
        
        private int OriginDeliveryAddressIdField;

        /// <summary>
        /// Typed as Mission, so one instance can point to another and a chain can be followed
        /// parent by parent. The setter accepts any instance, including the one it is called on,
        /// and the class sets no limit on chain depth.
        /// </summary>
        private Mission FragmentParentField;

        private SmsCommunicationConfiguration SmsCommunicationConfigurationField;
        
        /// <summary>
        /// The currency symbols are strings kept apart from BuyingPrice and the other amounts. The
        /// amounts carry no currency of their own, so pairing a number with a symbol is up to the
        /// reader.
        /// </summary>
        private string BuyCurrencySymbolField;
        
        private string SellCurrencySymbolField;
        
        /// <summary>
        /// OrderDate and OrderDateUtc are stored independently. Setting one leaves the other as it
        /// was. Each DateTime is kept with the Kind it had when assigned.
        /// </summary>
        private System.Nullable<System.DateTime> OrderDateField;
        
        private System.Nullable<System.DateTime> OrderDateUtcField;
        
        private string TrackIdField;
        
        private string AgencyCodeField;
        
        /// <summary>
        /// List order is insertion order. Nothing here sorts the history lines by date or any other
        /// key.
        /// </summary>
        private System.Collections.Generic.List<MissionHistoryLine> HistoryLinesField;
        
        private MissionServiceDetails ServiceDetailsField;
        
        private PartnerDetails OriginMissionDetailsField;
        
        private string CashOnDeliveryModeLabelField;
        
        private string CashOnDeliveryModeCodeField;
        
        /// <summary>
        /// Like OrderingParty, PersonInCharge, Linehaul, DistributionMode and ScheduledTransport,
        /// this property has the same name as its type. C# allows this, and resolves the name from
        /// context whenever it appears inside the class.
        /// </summary>
        private Driver DriverField;
        
        private string AirWaybillNumberField;
        
        private PersonInCharge PersonInChargeField;
        
        private string AgencyLabelField;
        
        /// <summary>
        /// Null until assigned. Reading .Value before then throws InvalidOperationException, so
        /// check HasValue first.
        /// </summary>
        private System.Nullable<System.DateTime> TransportLastSeenByDriverUtcDateField;
        
        private string NotesField;
        
        /// <summary>
        /// Decimal, unlike the double amounts. No unit is attached and no sign check is made, so a
        /// negative distance is stored as given.
        /// </summary>
        private decimal DistanceField;
        
        /// <summary>
        /// The pickup and delivery anomaly codes start null. An empty string assigned here stays
        /// distinct from null.
        /// </summary>
        private string PickupAnomalyCodeField;
        
        private string DeliveryAnomalyCodeField;
        
        private Linehaul LinehaulField;
        
        private bool IsRoundOrderField;
        
        private DistributionMode DistributionModeField;
        
        /// <summary>
        /// Only stored here. No member of this class reads the flag to build lines from Packages.
        /// </summary>
        private bool CreateOneLinePerPackageQuantityField;

        private ScheduledTransport ScheduledTransportField;

        public string ServiceCode
        {
            get
            {
                return this.ServiceCodeField;
            }
            set
            {
                this.ServiceCodeField = value;
            }
        }
        
        public string ServiceLabel
        {
            get
            {
                return this.ServiceLabelField;
            }
            set
            {
                this.ServiceLabelField = value;
            }
        }
        
        public string ServiceTypeCode
        {
            get
            {
                return this.ServiceTypeCodeField;
            }
            set
            {
                this.ServiceTypeCodeField = value;
            }
        }
        
        public bool SendBack
        {
            get
            {
                return this.SendBackField;
            }
            set
            {
                this.SendBackField = value;
            }
        }
        
        public double BuyingPrice
        {
            get
            {
                return this.BuyingPriceField;
            }
            set
            {
                this.BuyingPriceField = value;
            }
        }
        
        public int MissionNumber
        {
            get
            {
                return this.MissionNumberField;
            }
            set
            {
                this.MissionNumberField = value;
            }
        }
        
        public int InternalMissionID
        {
            get
            {
                return this.InternalMissionIDField;
            }
            set
            {
                this.InternalMissionIDField = value;
            }
        }
        
        public string CustomerLabel
        {
            get
            {
                return this.CustomerLabelField;
            }
            set
            {
                this.CustomerLabelField = value;
            }
        }
        
        public bool CashOnDelivery
        {
            get
            {
                return this.CashOnDeliveryField;
            }
            set
            {
                this.CashOnDeliveryField = value;
            }
        }
        
        public double CashOnDeliveryAmount
        {
            get
            {
                return this.CashOnDeliveryAmountField;
            }
            set
            {
                this.CashOnDeliveryAmountField = value;
            }
        }
        
        public TorreRix.Engine.Core.API.KeyValuePairOfstringstring[] CustomCommentFields
        {
            get
            {
                return this.CustomCommentFieldsField;
            }
            set
            {
                this.CustomCommentFieldsField = value;
            }
        }
        
        public System.Collections.Generic.List<Package> Packages
        {
            get
            {
                return this.PackagesField;
            }
            set
            {
                this.PackagesField = value;
            }
        }
        
        public System.Collections.Generic.List<Size> Sizes
        {
            get
            {
                return this.SizesField;
            }
            set
            {
                this.SizesField = value;
            }
        }
        
        public string State
        {
            get
            {
                return this.StateField;
            }
            set
            {
                this.StateField = value;
            }
        }
        
        public string Substate
        {
            get
            {
                return this.SubstateField;
            }
            set
            {
                this.SubstateField = value;
            }
        }
        
        public string Receipt
        {
            get
            {
                return this.ReceiptField;
            }
            set
            {
                this.ReceiptField = value;
            }
        }
        
        public Point PickedUpPoint
        {
            get
            {
                return this.PickedUpPointField;
            }
            set
            {
                this.PickedUpPointField = value;
            }
        }
        
        public Point DeliveryPoint
        {
            get
            {
                return this.DeliveryPointField;
            }
            set
            {
                this.DeliveryPointField = value;
            }
        }
        
        public int RoundId
        {
            get
            {
                return this.RoundIdField;
            }
            set
            {
                this.RoundIdField = value;
            }
        }
        
        public string RoundLabel
        {
            get
            {
                return this.RoundLabelField;
            }
            set
            {
                this.RoundLabelField = value;
            }
        }
        
        public string Reference1Label
        {
            get
            {
                return this.Reference1LabelField;
            }
            set
            {
                this.Reference1LabelField = value;
            }
        }
        
        public string Reference1Value
        {
            get
            {
                return this.Reference1ValueField;
            }
            set
            {
                this.Reference1ValueField = value;
            }
        }
        
        public string Reference2Label
        {
            get
            {
                return this.Reference2LabelField;
            }
            set
            {
                this.Reference2LabelField = value;
            }
        }
        
        public string Reference2Value
        {
            get
            {
                return this.Reference2ValueField;
            }
            set
            {
                this.Reference2ValueField = value;
            }
        }
        
        public string Reference3Label
        {
            get
            {
                return this.Reference3LabelField;
            }
            set
            {
                this.Reference3LabelField = value;
            }
        }
        
        public string Reference3Value
        {
            get
            {
                return this.Reference3ValueField;
            }
            set
            {
                this.Reference3ValueField = value;
            }
        }
        
        public string CashOnDeliveryMode
        {
            get
            {
                return this.CashOnDeliveryModeField;
            }
            set
            {
                this.CashOnDeliveryModeField = value;
            }
        }
        
        public string CashOnDeliveryLabel
        {
            get
            {
                return this.CashOnDeliveryLabelField;
            }
            set
            {
                this.CashOnDeliveryLabelField = value;
            }
        }
        
        public OrderingParty OrderingParty
        {
            get
            {
                return this.OrderingPartyField;
            }
            set
            {
                this.OrderingPartyField = value;
            }
        }
        
        public int FileMissionCount
        {
            get
            {
                return this.FileMissionCountField;
            }
            set
            {
                this.FileMissionCountField = value;
            }
        }
        
        public int MissionIndex
        {
            get
            {
                return this.MissionIndexField;
            }
            set
            {
                this.MissionIndexField = value;
            }
        }
        
        public System.Collections.Generic.List<CustomOrderParameter> CustomCustomerParameters
        {
            get
            {
                return this.CustomCustomerParametersField;
            }
            set
            {
                this.CustomCustomerParametersField = value;
            }
        }
        
        public string CustomerParameterConfigCode
        {
            get
            {
                return this.CustomerParameterConfigCodeField;
            }
            set
            {
                this.CustomerParameterConfigCodeField = value;
            }
        }
        
        public System.Collections.Generic.List<CustomOrderParameter> CustomServiceParameters
        {
            get
            {
                return this.CustomServiceParametersField;
            }
            set
            {
                this.CustomServiceParametersField = value;
            }
        }
        
        public string ServiceParameterConfigCode
        {
            get
            {
                return this.ServiceParameterConfigCodeField;
            }
            set
            {
                this.ServiceParameterConfigCodeField = value;
            }
        }
        
        public System.Collections.Generic.List<CustomOrderParameter> CustomSubcontractorParameters
        {
            get
            {
                return this.CustomSubcontractorParametersField;
            }
            set
            {
                this.CustomSubcontractorParametersField = value;
            }
        }
        
        public string SubcontractorCodeConfigEdi
        {
            get
            {
                return this.SubcontractorCodeConfigEdiField;
            }
            set
            {
                this.SubcontractorCodeConfigEdiField = value;
            }
        }
        
        public int TrackingMode
        {
            get
            {
                return this.TrackingModeField;
            }
            set
            {
                this.TrackingModeField = value;
            }
        }
        
        public bool PackageAddingAllowed
        {
            get
            {
                return this.PackageAddingAllowedField;
            }
            set
            {
                this.PackageAddingAllowedField = value;
            }
        }
        
        public string CustomerCode
        {
            get
            {
                return this.CustomerCodeField;
            }
            set
            {
                this.CustomerCodeField = value;
            }
        }
        
        public System.Collections.Generic.List<string> CustomAddressComplement
        {
            get
            {
                return this.CustomAddressComplementField;
            }
            set
            {
                this.CustomAddressComplementField = value;
            }
        }
        
        public Vehicle VehicleDetail
        {
            get
            {
                return this.VehicleDetailField;
            }
            set
            {
                this.VehicleDetailField = value;
            }
        }
        
        public string SecretCode
        {
            get
            {
                return this.SecretCodeField;
            }
            set
            {
                this.SecretCodeField = value;
            }
        }
        
        public bool ScanRequired
        {
            get
            {
                return this.ScanRequiredField;
            }
            set
            {
                this.ScanRequiredField = value;
            }
        }
        
        public double CarriageToPayAmount
        {
            get
            {
                return this.CarriageToPayAmountField;
            }
            set
            {
                this.CarriageToPayAmountField = value;
            }
        }
        
        public string CarriageToPayMode
        {
            get
            {
                return this.CarriageToPayModeField;
            }
            set
            {
                this.CarriageToPayModeField = value;
            }
        }
        
        public string CarriageToPayLabel
        {
            get
            {
                return this.CarriageToPayLabelField;
            }
            set
            {
                this.CarriageToPayLabelField = value;
            }
        }
        
        /// <summary>
        /// Use HasValue or GetValueOrDefault() when reading, since .Value on null throws.
        /// GetValueOrDefault() returns 0, which is indistinguishable from a colour explicitly set
        /// to 0.
        /// </summary>
        public System.Nullable<int> ServiceBackgroundColor
        {
            get
            {
                return this.ServiceBackgroundColorField;
            }
            set
            {
                this.ServiceBackgroundColorField = value;
            }
        }
        
        public System.Nullable<int> ServiceTextColor
        {
            get
            {
                return this.ServiceTextColorField;
            }
            set
            {
                this.ServiceTextColorField = value;
            }
        }
        
        public System.Collections.Generic.List<MissionFile> MissionFiles
        {
            get
            {
                return this.MissionFilesField;
            }
            set
            {
                this.MissionFilesField = value;
            }
        }
        
        public int OriginPickupAddressId
        {
            get
            {
                return this.OriginPickupAddressIdField;
            }
            set
            {
                this.OriginPickupAddressIdField = value;
            }
        }
        
        public int OriginDeliveryAddressId
        {
            get
            {
                return this.OriginDeliveryAddressIdField;
            }
            set
            {
                this.OriginDeliveryAddressIdField = value;
            }
        }
        
        /// <summary>
        /// Returns the very instance that was assigned, not a copy. Changes made through the
        /// returned parent are therefore visible to every mission that points at it.
        /// </summary>
        public Mission FragmentParent
        {
            get
            {
                return this.FragmentParentField;
            }
            set
            {
                this.FragmentParentField = value;
            }
        }
        
        public SmsCommunicationConfiguration SmsCommunicationConfiguration
        {
            get
            {
                return this.SmsCommunicationConfigurationField;
            }
            set
            {
                this.SmsCommunicationConfigurationField = value;
            }
        }
        
        public string BuyCurrencySymbol
        {
            get
            {
                return this.BuyCurrencySymbolField;
            }
            set
            {
                this.BuyCurrencySymbolField = value;
            }
        }
        
        public string SellCurrencySymbol
        {
            get
            {
                return this.SellCurrencySymbolField;
            }
            set
            {
                this.SellCurrencySymbolField = value;
            }
        }
        
        public System.Nullable<System.DateTime> OrderDate
        {
            get
            {
                return this.OrderDateField;
            }
            set
            {
                this.OrderDateField = value;
            }
        }
        
        public System.Nullable<System.DateTime> OrderDateUtc
        {
            get
            {
                return this.OrderDateUtcField;
            }
            set
            {
                this.OrderDateUtcField = value;
            }
        }
        
        public string TrackId
        {
            get
            {
                return this.TrackIdField;
            }
            set
            {
                this.TrackIdField = value;
            }
        }
        
        public string AgencyCode
        {
            get
            {
                return this.AgencyCodeField;
            }
            set
            {
                this.AgencyCodeField = value;
            }
        }
        
        /// <summary>
        /// Returns the stored list or null. A caller appending entries changes this mission's
        /// history in place, without going through the setter.
        /// </summary>
        public System.Collections.Generic.List<MissionHistoryLine> HistoryLines
        {
            get
            {
                return this.HistoryLinesField;
            }
            set
            {
                this.HistoryLinesField = value;
            }
        }
        
        public MissionServiceDetails ServiceDetails
        {
            get
            {
                return this.ServiceDetailsField;
            }
            set
            {
                this.ServiceDetailsField = value;
            }
        }
        
        public PartnerDetails OriginMissionDetails
        {
            get
            {
                return this.OriginMissionDetailsField;
            }
            set
            {
                this.OriginMissionDetailsField = value;
            }
        }
        
        public string CashOnDeliveryModeLabel
        {
            get
            {
                return this.CashOnDeliveryModeLabelField;
            }
            set
            {
                this.CashOnDeliveryModeLabelField = value;
            }
        }
        
        public string CashOnDeliveryModeCode
        {
            get
            {
                return this.CashOnDeliveryModeCodeField;
            }
            set
            {
                this.CashOnDeliveryModeCodeField = value;
            }
        }
        
        public Driver Driver
        {
            get
            {
                return this.DriverField;
            }
            set
            {
                this.DriverField = value;
            }
        }
        
        public string AirWaybillNumber
        {
            get
            {
                return this.AirWaybillNumberField;
            }
            set
            {
                this.AirWaybillNumberField = value;
            }
        }
        
        public PersonInCharge PersonInCharge
        {
            get
            {
                return this.PersonInChargeField;
            }
            set
            {
                this.PersonInChargeField = value;
            }
        }
        
        public string AgencyLabel
        {
            get
            {
                return this.AgencyLabelField;
            }
            set
            {
                this.AgencyLabelField = value;
            }
        }
        
        public System.Nullable<System.DateTime> TransportLastSeenByDriverUtcDate
        {
            get
            {
                return this.TransportLastSeenByDriverUtcDateField;
            }
            set
            {
                this.TransportLastSeenByDriverUtcDateField = value;
            }
        }
        
        public string Notes
        {
            get
            {
                return this.NotesField;
            }
            set
            {
                this.NotesField = value;
            }
        }
        
        /// <summary>
        /// Combining this with a double amount requires an explicit cast, for example
        /// (double)Distance * price. Converting a double to decimal throws OverflowException when
        /// the double is outside decimal's range or is not a number.
        /// </summary>
        public decimal Distance
        {
            get
            {
                return this.DistanceField;
            }
            set
            {
                this.DistanceField = value;
            }
        }
        
        public string PickupAnomalyCode
        {
            get
            {
                return this.PickupAnomalyCodeField;
            }
            set
            {
                this.PickupAnomalyCodeField = value;
            }
        }
        
        public string DeliveryAnomalyCode
        {
            get
            {
                return this.DeliveryAnomalyCodeField;
            }
            set
            {
                this.DeliveryAnomalyCodeField = value;
            }
        }
        
        public Linehaul Linehaul
        {
            get
            {
                return this.LinehaulField;
            }
            set
            {
                this.LinehaulField = value;
            }
        }
        
        public bool IsRoundOrder
        {
            get
            {
                return this.IsRoundOrderField;
            }
            set
            {
                this.IsRoundOrderField = value;
            }
        }
        
        public DistributionMode DistributionMode
        {
            get
            {
                return this.DistributionModeField;
            }
            set
            {
                this.DistributionModeField = value;
            }
        }
        
        public bool CreateOneLinePerPackageQuantity
        {
            get
            {
                return this.CreateOneLinePerPackageQuantityField;
            }
            set
            {
                this.CreateOneLinePerPackageQuantityField = value;
            }
        }
        
        /// <summary>
        /// Like every other property here, it returns exactly what was last assigned, or the
        /// default if nothing was assigned.
        /// </summary>
        public ScheduledTransport ScheduledTransport
        {
            get
            {
                return this.ScheduledTransportField;
            }
            set
            {
                this.ScheduledTransportField = value;
            }
        }
    }
}
