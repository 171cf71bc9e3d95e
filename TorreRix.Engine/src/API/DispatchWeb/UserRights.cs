/*
 * Holds one web user's rights and display options as a flat set of independent flags, plus one
 * order-history configuration object. Every value lives in a private field and is read or written
 * only through a matching public property whose getter returns the field and whose setter stores
 * the incoming value unchanged. No member reads any other member, so values can be set in any
 * order and no flag is derived from, or kept consistent with, another. A new instance has every
 * bool at false and the configuration at its type's default until something assigns them.
 */
namespace TorreRix.Engine.API.DispatchWeb
{
    /// <summary>
    /// There is no constructor, validation, locking or change notification. Two threads writing the
    /// same instance get plain field writes, with the last write kept. For example, after new
    /// UserRights() with only IsAllowedToCheckPrice set to true, every other getter in the class
    /// still returns false.
    /// </summary>
    public class UserRights
    {
        /// <summary>
        /// Each field below is touched only by its own property's getter and setter. Adding a right
        /// means adding a field and a property of the same shape, and no other member needs
        /// updating because nothing enumerates them.
        /// </summary>
        private bool isAllowedToCancelShipment;
        private bool isAllowedToCreateShipment;
        private bool isAllowedToCheckPrice;
        private bool isAllowedToSaveQuote;
        private bool isAllowedToCheckAnomalies;
        private bool isAllowedToCheckDriver;
        private bool isAllowedToAddPackage;
        private bool isAllowedToAddEnterFreeKindPackage;
        /// <summary>
        /// These two mandatory flags are stored separately, so weight can be marked mandatory while
        /// the package itself is not. The class does not reconcile that pair.
        /// </summary>
        private bool packageIsMandatory;
        private bool packageWeightIsMandatory;
        /// <summary>
        /// The customer and self bookmark flags are independent of each other and of
        /// isAllowedToManageBookmarkedAddresses. Granting one does not grant the others.
        /// </summary>
        private bool isAllowedToCreateBookmarkedAddressForCustomer;
        private bool isAllowedToCreateBookmarkedAddressForHimself;
        private bool isAllowedToAddSubService;
        private bool isAllowedToCheckMissionFile;
        private bool isAllowedToCheckSubcontractorTracking;
        private bool isAllowedToViewOrderOnMap;
        private bool isAllowedToDownloadStick;
        /// <summary>
        /// Approver and subject-to-approval are separate fields, so an instance can hold both as
        /// true or both as false. Nothing here chooses between them.
        /// </summary>
        private bool isApprover;
        private bool isSubjectToApproval;
        private bool isAllowedToUpdateShipment;
        private bool isAllowedToAccessBill;
        private bool isPaymentIsMandatoryToOrder;
        private bool isAllowedToManageOrderingParty;
        private bool isAllowedToManageReference;
        private bool isAllowedToManageBookmarkedAddresses;
        private bool isAllowedToManageWebUserRightProfile;
        /// <summary>
        /// The administrator field grants nothing by itself inside this class. With isAdministrator
        /// true and isAllowedToCancelShipment false, IsAllowedToCancelShipment still returns false.
        /// </summary>
        private bool isAdministrator;
        private bool isAllowedToAccessToDriverTrack;
        private bool isAllowedToAccessToDefaultTrack;
        private bool smoothDriverTrack;
        private bool phoneNumberMustMatchInternationalRules;
        private bool isAllowedToAccessToOrderHistory;
        private bool isAllowedToAccesToRegularOrderTracking;
        private bool isAllowedToAccessToVoucherCredit;
        private bool isAllowedToOrderVoucherCredit;
        private bool isAllowedToRetreiveAddressByExternalCode;
        private bool hasDrarenoMapsAccess;
        private bool automaticSlipDownload;
        private bool automaticStickDownload;
        /// <summary>
        /// Unlike the isAllowedTo fields, this one is named in the negative. Its zero default and a
        /// true value therefore read the opposite way round from the grant flags next to it.
        /// </summary>
        private bool isNotAllowedToSeeLastShipmentAddress;
        /// <summary>
        /// The one-page and multi-page command modes are two separate fields rather than one
        /// choice. Both can be true or both false at once, and no member picks one over the other.
        /// </summary>
        private bool commandOnePageMode;
        private bool commandMultiPageMode;
        private bool displayMapOnCommandPage;
        private bool isAllowedToAddAttachmentFileToMission;
        private bool isAllowedToPayBill;
        private bool isAllowedToDisplayPicture;
        private bool isAllowedToViewDriverPhone;
        private bool isAllowedToContactDriverBySms;
        private bool isAllowedToDisplayCanceldOrder;
        private bool isAllowedToDisplayCommentPage;
        private bool inputQuoteOnServicesPricedZeroIsMandatory;
        private bool isAllowedToUpdateQuote;
        private bool displayDriverLinkedGeoDevice;
        private bool pointsOfInterestManagement;
        private bool isAllowedToSeeAllShipment;
        private bool isAllowedToSeeTransportTemperatures;
        /// <summary>
        /// This is the only field that is not a bool. It keeps its type's default until assigned,
        /// and the class never inspects its contents.
        /// </summary>
        private OrderHistoryPublicConfig orderHistoryPublicConfig;
        private bool validateQuoteOnRestrictedService;
        private bool isAllowedToDisplaySubcontractorEmployeesPictures;
        private bool isAllowedToAddAttachmentFileToServices;
        private bool displayPickupAddressOnMap;
        private bool displayDeliveryAddressOnMap;
        private bool isAllowedToDownloadSlipsWaybill;

        /// <summary>
        /// The first of the uniform properties. The getter returns the backing field and the setter
        /// overwrites it with value, with no check and no side effect on any other field.
        /// </summary>
        public bool IsAllowedToCancelShipment
        {
            get
            {
                return this.isAllowedToCancelShipment;
            }
            set
            {
                this.isAllowedToCancelShipment = value;
            }
        }

        public bool IsAllowedToCreateShipment
        {
            get
            {
                return this.isAllowedToCreateShipment;
            }
            set
            {
                this.isAllowedToCreateShipment = value;
            }
        }

        public bool IsAllowedToCheckPrice
        {
            get
            {
                return this.isAllowedToCheckPrice;
            }
            set
            {
                this.isAllowedToCheckPrice = value;
            }
        }

        public bool IsAllowedToSaveQuote
        {
            get
            {
                return this.isAllowedToSaveQuote;
            }
            set
            {
                this.isAllowedToSaveQuote = value;
            }
        }

        public bool IsAllowedToCheckAnomalies
        {
            get
            {
                return this.isAllowedToCheckAnomalies;
            }
            set
            {
                this.isAllowedToCheckAnomalies = value;
            }
        }

        public bool IsAllowedToCheckDriver
        {
            get
            {
                return this.isAllowedToCheckDriver;
            }
            set
            {
                this.isAllowedToCheckDriver = value;
            }
        }

        public bool IsAllowedToAddPackage
        {
            get
            {
                return this.isAllowedToAddPackage;
            }
            set
            {
                this.isAllowedToAddPackage = value;
            }
        }

        /// <summary>
        /// The free-kind package flag is stored apart from IsAllowedToAddPackage, so it can be true
        /// while the general add-package right is false.
        /// </summary>
        public bool IsAllowedToAddEnterFreeKindPackage
        {
            get
            {
                return this.isAllowedToAddEnterFreeKindPackage;
            }
            set
            {
                this.isAllowedToAddEnterFreeKindPackage = value;
            }
        }

        public bool PackageIsMandatory
        {
            get
            {
                return this.packageIsMandatory;
            }
            set
            {
                this.packageIsMandatory = value;
            }
        }

        public bool PackageWeightIsMandatory
        {
            get
            {
                return this.packageWeightIsMandatory;
            }
            set
            {
                this.packageWeightIsMandatory = value;
            }
        }

        public bool IsAllowedToCreateBookmarkedAddressForCustomer
        {
            get
            {
                return this.isAllowedToCreateBookmarkedAddressForCustomer;
            }
            set
            {
                this.isAllowedToCreateBookmarkedAddressForCustomer = value;
            }
        }

        public bool IsAllowedToCreateBookmarkedAddressForHimself
        {
            get
            {
                return this.isAllowedToCreateBookmarkedAddressForHimself;
            }
            set
            {
                this.isAllowedToCreateBookmarkedAddressForHimself = value;
            }
        }

        public bool IsAllowedToAddSubService
        {
            get
            {
                return this.isAllowedToAddSubService;
            }
            set
            {
                this.isAllowedToAddSubService = value;
            }
        }

        public bool IsAllowedToCheckMissionFile
        {
            get
            {
                return this.isAllowedToCheckMissionFile;
            }
            set
            {
                this.isAllowedToCheckMissionFile = value;
            }
        }

        public bool IsAllowedToCheckSubcontractorTracking
        {
            get
            {
                return this.isAllowedToCheckSubcontractorTracking;
            }
            set
            {
                this.isAllowedToCheckSubcontractorTracking = value;
            }
        }

        public bool IsAllowedToViewOrderOnMap
        {
            get
            {
                return this.isAllowedToViewOrderOnMap;
            }
            set
            {
                this.isAllowedToViewOrderOnMap = value;
            }
        }

        public bool IsAllowedToDownloadStick
        {
            get
            {
                return this.isAllowedToDownloadStick;
            }
            set
            {
                this.isAllowedToDownloadStick = value;
            }
        }

        /// <summary>
        /// Reads and writes only isApprover. IsSubjectToApproval below is not consulted.
        /// </summary>
        public bool IsApprover
        {
            get
            {
                return this.isApprover;
            }
            set
            {
                this.isApprover = value;
            }
        }

        public bool IsSubjectToApproval
        {
            get
            {
                return this.isSubjectToApproval;
            }
            set
            {
                this.isSubjectToApproval = value;
            }
        }

        public bool IsAllowedToUpdateShipment
        {
            get
            {
                return this.isAllowedToUpdateShipment;
            }
            set
            {
                this.isAllowedToUpdateShipment = value;
            }
        }

        public bool IsAllowedToAccessBill
        {
            get
            {
                return this.isAllowedToAccessBill;
            }
            set
            {
                this.isAllowedToAccessBill = value;
            }
        }

        /// <summary>
        /// Stored like the grant flags, although its name describes a requirement rather than a
        /// right. With the default false, no requirement is recorded.
        /// </summary>
        public bool IsPaymentIsMandatoryToOrder
        {
            get
            {
                return this.isPaymentIsMandatoryToOrder;
            }
            set
            {
                this.isPaymentIsMandatoryToOrder = value;
            }
        }

        public bool IsAllowedToManageOrderingParty
        {
            get
            {
                return this.isAllowedToManageOrderingParty;
            }
            set
            {
                this.isAllowedToManageOrderingParty = value;
            }
        }

        public bool IsAllowedToManageReference
        {
            get
            {
                return this.isAllowedToManageReference;
            }
            set
            {
                this.isAllowedToManageReference = value;
            }
        }

        public bool IsAllowedToManageBookmarkedAddresses
        {
            get
            {
                return this.isAllowedToManageBookmarkedAddresses;
            }
            set
            {
                this.isAllowedToManageBookmarkedAddresses = value;
            }
        }

        public bool IsAllowedToManageWebUserRightProfile
        {
            get
            {
                return this.isAllowedToManageWebUserRightProfile;
            }
            set
            {
                this.isAllowedToManageWebUserRightProfile = value;
            }
        }

        /// <summary>
        /// Returns only the stored administrator flag. Callers that want administrators to pass
        /// other checks must test this property themselves, because the other getters ignore it.
        /// </summary>
        public bool IsAdministrator
        {
            get
            {
                return this.isAdministrator;
            }
            set
            {
                this.isAdministrator = value;
            }
        }

        /// <summary>
        /// The driver-track and default-track access flags are independent. Either, both or neither
        /// can be set.
        /// </summary>
        public bool IsAllowedToAccessToDriverTrack
        {
            get
            {
                return this.isAllowedToAccessToDriverTrack;
            }
            set
            {
                this.isAllowedToAccessToDriverTrack = value;
            }
        }

        public bool IsAllowedToAccessToDefaultTrack
        {
            get
            {
                return this.isAllowedToAccessToDefaultTrack;
            }
            set
            {
                this.isAllowedToAccessToDefaultTrack = value;
            }
        }

        /// <summary>
        /// Stored the same way as the permission flags, although its name describes how a track is
        /// shown rather than whether access is allowed.
        /// </summary>
        public bool SmoothDriverTrack
        {
            get
            {
                return this.smoothDriverTrack;
            }
            set
            {
                this.smoothDriverTrack = value;
            }
        }

        public bool PhoneNumberMustMatchInternationalRules
        {
            get
            {
                return this.phoneNumberMustMatchInternationalRules;
            }
            set
            {
                this.phoneNumberMustMatchInternationalRules = value;
            }
        }

        public bool IsAllowedToAccessToOrderHistory
        {
            get
            {
                return this.isAllowedToAccessToOrderHistory;
            }
            set
            {
                this.isAllowedToAccessToOrderHistory = value;
            }
        }

        /// <summary>
        /// The property names in this class are the public member names callers use. Renaming any
        /// of them, spelling included, changes that contract.
        /// </summary>
        public bool IsAllowedToAccesToRegularOrderTracking
        {
            get
            {
                return this.isAllowedToAccesToRegularOrderTracking;
            }
            set
            {
                this.isAllowedToAccesToRegularOrderTracking = value;
            }
        }

        /// <summary>
        /// The voucher-credit access and order flags are separate. An instance can allow ordering
        /// credit while denying access to it, because neither setter looks at the other.
        /// </summary>
        public bool IsAllowedToAccessToVoucherCredit
        {
            get
            {
                return this.isAllowedToAccessToVoucherCredit;
            }
            set
            {
                this.isAllowedToAccessToVoucherCredit = value;
            }
        }

        public bool IsAllowedToOrderVoucherCredit
        {
            get
            {
                return this.isAllowedToOrderVoucherCredit;
            }
            set
            {
                this.isAllowedToOrderVoucherCredit = value;
            }
        }

        public bool IsAllowedToRetreiveAddressByExternalCode
        {
            get
            {
                return this.isAllowedToRetreiveAddressByExternalCode;
            }
            set
            {
                this.isAllowedToRetreiveAddressByExternalCode = value;
            }
        }

        public bool HasDrarenoMapsAccess
        {
            get
            {
                return this.hasDrarenoMapsAccess;
            }
            set
            {
                this.hasDrarenoMapsAccess = value;
            }
        }

        public bool AutomaticSlipDownload
        {
            get
            {
                return this.automaticSlipDownload;
            }
            set
            {
                this.automaticSlipDownload = value;
            }
        }

        /// <summary>
        /// The automatic download flag is independent of IsAllowedToDownloadStick. True here with
        /// false there is a storable combination.
        /// </summary>
        public bool AutomaticStickDownload
        {
            get
            {
                return this.automaticStickDownload;
            }
            set
            {
                this.automaticStickDownload = value;
            }
        }

        /// <summary>
        /// Returns the negated flag exactly as stored. A caller treating true as a grant would
        /// reverse its meaning, unlike every IsAllowedTo property.
        /// </summary>
        public bool IsNotAllowedToSeeLastShipmentAddress
        {
            get
            {
                return this.isNotAllowedToSeeLastShipmentAddress;
            }
            set
            {
                this.isNotAllowedToSeeLastShipmentAddress = value;
            }
        }

        /// <summary>
        /// Setting this to true does not clear CommandMultiPageMode. Two assignments are needed to
        /// switch modes cleanly.
        /// </summary>
        public bool CommandOnePageMode
        {
            get
            {
                return this.commandOnePageMode;
            }
            set
            {
                this.commandOnePageMode = value;
            }
        }

        /// <summary>
        /// The counterpart of CommandOnePageMode. Setting this to true leaves the one-page flag as
        /// it was, so an earlier value there survives.
        /// </summary>
        public bool CommandMultiPageMode
        {
            get
            {
                return this.commandMultiPageMode;
            }
            set
            {
                this.commandMultiPageMode = value;
            }
        }

        public bool DisplayMapOnCommandPage
        {
            get
            {
                return this.displayMapOnCommandPage;
            }
            set
            {
                this.displayMapOnCommandPage = value;
            }
        }

        public bool IsAllowedToAddAttachmentFileToMission
        {
            get
            {
                return this.isAllowedToAddAttachmentFileToMission;
            }
            set
            {
                this.isAllowedToAddAttachmentFileToMission = value;
            }
        }

        /// <summary>
        /// Paying a bill and accessing a bill are separate flags. IsAllowedToPayBill can be true
        /// while IsAllowedToAccessBill is false.
        /// </summary>
        public bool IsAllowedToPayBill
        {
            get
            {
                return this.isAllowedToPayBill;
            }
            set
            {
                this.isAllowedToPayBill = value;
            }
        }

        public bool IsAllowedToDisplayPicture
        {
            get
            {
                return this.isAllowedToDisplayPicture;
            }
            set
            {
                this.isAllowedToDisplayPicture = value;
            }
        }

        /// <summary>
        /// Viewing the driver's phone and contacting the driver by SMS are stored separately.
        /// Neither setter changes the other field.
        /// </summary>
        public bool IsAllowedToViewDriverPhone
        {
            get
            {
                return this.isAllowedToViewDriverPhone;
            }
            set
            {
                this.isAllowedToViewDriverPhone = value;
            }
        }

        public bool IsAllowedToContactDriverBySms
        {
            get
            {
                return this.isAllowedToContactDriverBySms;
            }
            set
            {
                this.isAllowedToContactDriverBySms = value;
            }
        }

        public bool IsAllowedToDisplayCanceldOrder
        {
            get
            {
                return this.isAllowedToDisplayCanceldOrder;
            }
            set
            {
                this.isAllowedToDisplayCanceldOrder = value;
            }
        }

        public bool IsAllowedToDisplayCommentPage
        {
            get
            {
                return this.isAllowedToDisplayCommentPage;
            }
            set
            {
                this.isAllowedToDisplayCommentPage = value;
            }
        }

        /// <summary>
        /// Stored as a plain flag. No price values are held or checked in this class, whatever the
        /// property name says about zero-priced services.
        /// </summary>
        public bool InputQuoteOnServicesPricedZeroIsMandatory
        {
            get
            {
                return this.inputQuoteOnServicesPricedZeroIsMandatory;
            }
            set
            {
                this.inputQuoteOnServicesPricedZeroIsMandatory = value;
            }
        }

        /// <summary>
        /// Update, save and check-price rights for quotes are three separate fields. Setting one
        /// leaves the other two unchanged.
        /// </summary>
        public bool IsAllowedToUpdateQuote
        {
            get
            {
                return this.isAllowedToUpdateQuote;
            }
            set
            {
                this.isAllowedToUpdateQuote = value;
            }
        }

        public bool DisplayDriverLinkedGeoDevice
        {
            get
            {
                return this.displayDriverLinkedGeoDevice;
            }
            set
            {
                this.displayDriverLinkedGeoDevice = value;
            }
        }

        public bool PointsOfInterestManagement
        {
            get
            {
                return this.pointsOfInterestManagement;
            }
            set
            {
                this.pointsOfInterestManagement = value;
            }
        }

        /// <summary>
        /// A single flag with no link to the other visibility fields, such as
        /// isNotAllowedToSeeLastShipmentAddress. Any combination of the two can be held.
        /// </summary>
        public bool IsAllowedToSeeAllShipment
        {
            get
            {
                return this.isAllowedToSeeAllShipment;
            }
            set
            {
                this.isAllowedToSeeAllShipment = value;
            }
        }

        public bool IsAllowedToSeeTransportTemperatures
        {
            get
            {
                return this.isAllowedToSeeTransportTemperatures;
            }
            set
            {
                this.isAllowedToSeeTransportTemperatures = value;
            }
        }

        /// <summary>
        /// Returns or replaces the whole configuration value. It is not tied to
        /// IsAllowedToAccessToOrderHistory, so a configuration can be present while that access
        /// flag is false.
        /// </summary>
        public OrderHistoryPublicConfig OrderHistoryPublicConfig
        {
            get
            {
                return this.orderHistoryPublicConfig;
            }
            set
            {
                this.orderHistoryPublicConfig = value;
            }
        }

        /// <summary>
        /// Independent of InputQuoteOnServicesPricedZeroIsMandatory and the quote rights above. The
        /// class stores all of them without relating them.
        /// </summary>
        public bool ValidateQuoteOnRestrictedService
        {
            get
            {
                return this.validateQuoteOnRestrictedService;
            }
            set
            {
                this.validateQuoteOnRestrictedService = value;
            }
        }

        public bool IsAllowedToDisplaySubcontractorEmployeesPictures
        {
            get
            {
                return this.isAllowedToDisplaySubcontractorEmployeesPictures;
            }
            set
            {
                this.isAllowedToDisplaySubcontractorEmployeesPictures = value;
            }
        }

        /// <summary>
        /// The services attachment flag is separate from IsAllowedToAddAttachmentFileToMission.
        /// Granting attachments on one does not grant them on the other.
        /// </summary>
        public bool IsAllowedToAddAttachmentFileToServices
        {
            get
            {
                return this.isAllowedToAddAttachmentFileToServices;
            }
            set
            {
                this.isAllowedToAddAttachmentFileToServices = value;
            }
        }

        /// <summary>
        /// Pickup and delivery map display flags are stored apart from DisplayMapOnCommandPage and
        /// IsAllowedToViewOrderOnMap. Any combination of the four is possible.
        /// </summary>
        public bool DisplayPickupAddressOnMap
        {
            get
            {
                return this.displayPickupAddressOnMap;
            }
            set
            {
                this.displayPickupAddressOnMap = value;
            }
        }

        public bool DisplayDeliveryAddressOnMap
        {
            get
            {
                return this.displayDeliveryAddressOnMap;
            }
            set
            {
                this.displayDeliveryAddressOnMap = value;
            }
        }

        /// <summary>
        /// The last uniform property. The download right for slips is independent of
        /// AutomaticSlipDownload, so automatic download can be true while this right is false.
        /// </summary>
        public bool IsAllowedToDownloadSlipsWaybill
        {
            get
            {
                return this.isAllowedToDownloadSlipsWaybill;
            }
            set
            {
                this.isAllowedToDownloadSlipsWaybill = value;
            }
        }
    }
}
