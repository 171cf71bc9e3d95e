/*
 * Holds one mobile user's profile as plain settable properties: identity, contact details, display
 * options, document categories and permission flags. Nothing is computed here; the constructor
 * sets a few defaults and callers fill in the rest.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile
{
    public class User
    {
        public User()
        {
            // Only Lang and ShipmentDisplayMode get non-default values. Every other string and
            // reference property starts as null, and numbers start at 0.
            Lang = "fr";
            ShipmentDisplayMode = ShipmentDisplayMode.Shipment;
            // These two lists start empty rather than null, so callers can add items straight
            // away. The setters still accept null or a replacement list.
            EditableComment = new List<int>();
            PredefinedMessages = new List<PredefinedMessage>();
        }


        public string Name { get; set; }
        public string Code { get; set; }
        public string Lang { get; set; }
        public ShipmentDisplayMode ShipmentDisplayMode { get; set; }
        public string License { get; set; }
        public string Login { get; set; }
        /// <summary>
        /// The constructor sets none of the bool flags, so each permission and display flag is
        /// false until assigned.
        /// </summary>
        public bool IsAllowedToSetDispute { get; set; }
        public bool IsAllowedToSetPickupAnomaly { get; set; }
        public bool IsAllowedToSetDeliveryAnomaly { get; set; }
        public bool IsAllowedToSetReceipt { get; set; }
        public List<int> EditableComment { get; set; }
        public bool IsAllowedToRejectMission { get; set; }
        public bool AlphabeticalMissionSort { get; set; }
        public string PickupSignCategory { get; set; }
        public string DeliverySignCategory { get; set; }
        public string PickupPictureCategory { get; set; }
        public string DeliveryPictureCategory { get; set; }
        public string PickupMiscCategory { get; set; }
        public string DeliveryMiscCategory { get; set; }
        public bool DisplayAdressNameBeforeApproval { get; set; }
        public string LegalMessageForAcceptation { get; set; }
        /// <summary>
        /// Defaults to 0 when not assigned, and nothing here separates that from a real identifier.
        /// </summary>
        public int InternalDriverId { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// No initializer, unlike EditableComment. This stays null until set, so readers must check
        /// for null before enumerating it.
        /// </summary>
        public List<string> SubstateListVisibleOnActionMenu { get; set; }
        public bool IsAllowedToTrackPoints { get; set; }
        public string UserPhoto { get; set; }
        public DriverVehicle DriverVehicle { get; set; }
        public bool IsAllowedToSetAbsence { get; set; }
        public bool IsAllowedToSetDisposal { get; set; }
        public ShipmentSortMode ShipmentSortMode { get; set; }
        public bool IsAllowedToUseCacheOnTDS { get; set; }
        public bool IsAllowedToSendSmsFromDevice { get; set; }
        public string TeamCode { get; set; }
        public string TeamLabel { get; set; }
        public bool IsAllowedToModifyActionDates { get; set; }
        public string AgencyCode { get; set; }
        public string DefaultFileCategory { get; set; }
        public IndividuType IndividuType { get; set; }
        public bool IsAllowedToAssignOrdersToAnEmployee { get; set; }
        public bool IsAllowedToManageEmployees { get; set; }
        public List<PredefinedMessage> PredefinedMessages { get; set; }
        public string PhoneNumber1 { get; set; }
        public string PhoneNumber2 { get; set; }
        public string PhoneNumber3 { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Defaults to 0 when not assigned, and this class enforces no range on it.
        /// </summary>
        public int OfflineDelayInMinuteForDriver { get; set; }
        public bool DisplayMissionNumber { get; set; }
        /// <summary>
        /// Also null until assigned, which differs from PredefinedMessages.
        /// </summary>
        public List<MobileLicenceRight> LicenseRights { get; set; }
        public bool DisplayClientLabelForDriver { get; set; }
        public bool DisplayClientLabelForSubcontractor { get; set; }
        public bool DisplayReferences { get; set; }
        public bool DisplayPrices { get; set; }
        public bool EnabledToSendFile { get; set; }
        public bool DisplayVehicle { get; set; }
        public bool DisplayTrailer { get; set; }
        public bool DisplayManut { get; set; }
        public bool DisplayServiceColorsInMissionList { get; set; }
        public string WorkflowCode { get; set; }
        public bool DisplayFilterMissionTypeHistory { get; set; }
        public RoundMissionTypes DefaultRoundMissionType { get; set; }
        public bool DisplayOrderer { get; set; }
        public bool WorkingTimesIsAllowed { get; set; }
        public string ProofOfDeliveryCategory { get; set; }
        /// <summary>
        /// This identifier and AgencyOrSubcontractorAddress are set independently. Nothing in this
        /// class keeps them in step.
        /// </summary>
        public int AgencyOrSubcontractorIdAddress { get; set; }
        public bool IsAllowedToReorganizeWaypoints { get; set; }
        public Address AgencyOrSubcontractorAddress { get; set; }
    }
}
