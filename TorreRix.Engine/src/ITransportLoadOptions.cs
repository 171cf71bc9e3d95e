/*
 * Options for loading transports with their related data and for new-transport notifications. Of
 * the fifty-four members, thirty-one are bools, one is a TypeOrdreDeTractionEnum and the rest are
 * strings. The string members cover codes, id lists, filters and hooks, and the interface fixes no
 * separator or format for any of them.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using Newtonsoft.Json;
using TorreRix.Engine.Core.Attributes;
using TorreRix.Engine.Enums.DispatchMobile;

internal interface ITransportLoadOptions
{
    bool AutoWaitScreen { get; set; }
    
    /// <summary>
    /// DisableNotificationForTrackedTransports, DisableNotificationForSpecificServices and
    /// EnableNotificationOnlyForSpecificServices are independent properties. The contract neither
    /// orders them nor resolves overlaps between them.
    /// </summary>
    bool DisableNotificationForTrackedTransports { get; set; }

    /// <summary>
    /// Hook members such as OnNewTransport, OnNewTransportNotificationClick,
    /// OnBeforeNewTransportNotification and OnTransportDeallocatedWhileWorking are strings, so the
    /// contract stores only their text.
    /// </summary>
    string OnNewTransport { get; set; }

    bool ShowNewTransportNotification { get; set; }

    string OnNewTransportNotificationClick { get; set; }

    bool LoadExternalAddressCodes { get; set; }

    string TransportSubstatesTriggeringCommunicationProcess { get; set; }
    
    string TransportStateCodesTriggeringCommunicationProcess { get; set; }
     
    string DisableNotificationForSpecificServices { get; set; }

    string EnableNotificationOnlyForSpecificServices { get; set; }

    bool ReadNewTransportUsingVocalSynthesis { get; set; }

    bool LoadTransportHistory { get; set; }

    bool IncludeDeliveredTransports { get; set; }

    bool LoadServiceDetail { get; set; }

    bool LoadTransportAttachmentFiles { get; set; }

    bool LoadTransportOperator { get; set; }

    string OnBeforeNewTransportNotification { get; set; }

    bool LoadCustomer { get; set; }

    bool LoadNotes { get; set; }

    bool LoadCustomerBillingInfo { get; set; }

    bool LoadAddressNotes { get; set; }

    bool LoadPickupDeposit { get; set; }

    bool LoadDeliveryDeposit { get; set; }

    bool LoadLinehaul { get; set; }

    bool AllowTransportDeallocationWhileWorking { get; set; }

    string OnTransportDeallocatedWhileWorking { get; set; }

    bool LoadAddressConstraints { get; set; }

    TypeOrdreDeTractionEnum LinehaulTransportType { get; set; }

    string AgencyCode { get; set; }

    string TransportStateCodes { get; set; }

    bool DisableAgencyAndDriverRestriction { get; set; }

    string ServiceCodes { get; set; }

    bool LoadDistributionMode { get; set; }

    string RoundIds { get; set; }

    bool ForceNewTransportNotificationWhileWorking { get; set; }

    /// <summary>
    /// TransportIdsToPreserveInCache and PreserveAllTransportsInCache can both be set; the contract
    /// leaves how they interact to the implementer.
    /// </summary>
    string  TransportIdsToPreserveInCache { get; set; }

    bool PreserveAllTransportsInCache { get; set; }

    string LinehaulIds { get; set; }

    string DispatchTrackId { get; set; }

    bool LoadAllFragments { get; set; }

    bool LoadAssignedDriver { get; set; }

    bool LoadParentFragmentPackages { get; set; }

    string CurrentSubstateCodes { get; set; }

    /// <summary>
    /// A string rather than a bool, so it can hold any text, including null or empty, instead of a
    /// strict true or false.
    /// </summary>
    string HasRendezVous { get; set; }

    string CustomerTags { get; set; }

    string CustomerCodes { get; set; }

    string CustomerFamilyCodes { get; set; }

    string DriverTeamCodes { get; set; }

    string TransportDockState { get; set; }

    bool LoadScheduledTransportDetail { get; set; }

    bool AllowSearchPatternInReceiptAndReferences { get; set; }

    bool LoadCustomParameters { get; set; }

    bool LoadPackagesHistory { get; set; }

    bool BypassTransportCountLimit { get; set; }
}
