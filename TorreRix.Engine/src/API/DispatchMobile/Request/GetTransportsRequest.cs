using System.Collections.Generic;
using TorreRix.Engine.Core.Mds;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    /// <summary>
    /// Request for looking up transport orders. Its name matches the type in
    /// TorreRix.Engine.Core.Mds, which is why that type is reached here through the
    /// MdsGetTransportsRequest alias. The cref on LoadNotes uses that alias to point at the Mds
    /// type's LoadAddressNotes rather than at the property of the same name in this class.
    /// </summary>
    public class GetTransportsRequest : RequestTypeBase
    {
        /// <summary>
        ///     Returns only transports with given database ids.
        /// </summary>
        public List<int> TransportsIds { get; set; }
        /// <summary>
        /// Being a plain int, this cannot be absent: an unset request carries 0 here, so 0 is
        /// indistinguishable from a caller sending 0 on purpose.
        /// </summary>
        public int BarcodeConfigurationId { get; set; }
        /// <summary>
        ///     Returns only transports on in which the given barcode is
        ///     involved, that is: transport, owner from addresses, delivery
        ///     addresses, packages.
        /// </summary>
        public string Barcode { get; set; }
        /// <summary>
        ///     If enabled, load origin addresses from transports.
        /// </summary>
        public bool LoadTransportOriginAddresses { get; set; }
        /// <summary>
        ///     If enabled, adds transport history.
        /// </summary>
        public bool LoadTransportHistory { get; set; }
        /// <summary>
        ///     If enabled, return transports and packages that have been
        ///     delivered by a commercial agency in the last five days.
        /// </summary>
        public bool LoadDeliveredTransports { get; set; }
        /// <summary>
        ///     Load the transport files of the transports.
        /// </summary>
        public bool LoadTransportFiles { get; set; }
        /// <summary>
        ///     Only transports that are part of one of these missions will be
        ///     returned.
        /// </summary>
        public List<int> MissionsIds { get; set; }
        /// <summary>
        ///     Load [national] service details.
        /// </summary>
        public bool LoadServiceDetails { get; set; }
        /// <summary>
        ///     Load who is the driver in charge of the transport.
        /// </summary>
        public bool LoadPersonInCharge { get; set; }
        /// <summary>
        ///     Returns only transports that have been scheduled for delivery or
        ///     pickup in a future mission.
        /// </summary>
        public bool LoadScheduledTransports { get; set; }
        /// <summary>
        ///     Returns only transports that have an exact match with
        ///     BillNumber.
        /// </summary>
        public string AirWaybillNumber { get; set; }
        /// <summary>
        ///     Returns only transports that have the rounds in which the
        ///     transport is.
        /// </summary>
        public List<int> RoundIds { get; set; }
        /// <summary>
        ///     If enabled, loads transport addresses notes
        ///     <see cref="MdsGetTransportsRequest.LoadAddressNotes"/>
        /// </summary>
        public bool LoadNotes { get; set; }
        /// <summary>
        ///     If filled, the request will only returned transports that
        ///     contain this reference in at least one of their packages.
        /// </summary>
        public string Reference1 { get; set; }
        /// <summary>
        ///     If filled, the request will only returned transports that
        ///     contain this reference in at least one of their packages.
        /// </summary>
        public string Reference2 { get; set; }
        /// <summary>
        ///     If filled, the request will only returned transports that
        ///     contain this reference in at least one of their packages.
        /// </summary>
        public string Reference3 { get; set; }
        /// <summary>
        ///     If filled, the request will only returned transports that
        ///     contain this [collection] receipt.
        /// </summary>
        public string Receipt { get; set; }
        /// <summary>
        /// Like the other List filters in this class, it starts out null and stays null unless a
        /// caller assigns it. A null list and an empty list are different values, and code reading
        /// this request has to handle both.
        /// </summary>
        public List<int> LinehaulIds { get; set; }
        /// <summary>
        ///     Defines which linehaul it should look for, valid only if
        ///     <see cref="LoadLinehaul"/> is enabled.
        /// </summary>
        public GetTransportsLinehaulType LinehaulType { get; set; }
        /// <summary>
        ///     If enabled, load transport linehauls. Depending on the value
        ///     of <see cref="LinehaulType"/> it will only load:
        ///     <para>None</para> All linehauls,
        ///     <para>Current</para> only linehauls that are part of the ongoing mission,
        ///     <para>Previous</para> only linehauls that are not part of the ongoing mission.
        /// </summary>
        public bool LoadLinehaul { get; set; }
        /// <summary>
        /// Defaults to false, as do all the Load flags here, so a bare request asks for none of the
        /// optional details.
        /// </summary>
        public bool LoadAddressConstraints { get; set; }
        /// <summary>
        ///     Returns only transports which have their code_co_transp as the
        ///     one provided.
        /// </summary>
        public string AgencyCode { get; set; }
        /// <summary>
        /// Only one package code can be given. An unset value is null, which is distinct from an
        /// empty string.
        /// </summary>
        public string PackageCode { get; set; }
        /// <summary>
        ///     Returns only transports that have a package that match with the
        ///     reference provided.
        /// </summary>
        public string PackageReference1 { get; set; }
        /// <summary>
        ///     Returns only transports that have a package that match with the
        ///     reference provided.
        /// </summary>
        public string PackageReference2 { get; set; }
        /// <summary>
        ///     Returns only transports that have a package that match with the
        ///     reference provided.
        /// </summary>
        public string PackageReference3 { get; set; }
        /// <summary>
        ///     Returns only transports that have a package that match with the
        ///     reference provided.
        /// </summary>
        public string PackageReference4 { get; set; }
        /// <summary>
        ///     Returns only transports that have a package that match with the
        ///     reference provided.
        /// </summary>
        public string PackageReference5 { get; set; }
        /// <summary>
        ///     Returns only transports that have a package that match with the
        ///     reference provided.
        /// </summary>
        public string PackageReference6 { get; set; }
        /// <summary>
        ///     Returns only transports that have a package that match with the
        ///     reference provided.
        /// </summary>
        public string PackageReference7 { get; set; }
        /// <summary>
        ///     Returns only transports that have a package that match with the
        ///     reference provided.
        /// </summary>
        public string PackageReference8 { get; set; }
        /// <summary>
        ///     Filters the returned transports/packages by the specified order
        ///     states.
        /// </summary>
        public List<OrderStateEnum> OrderStates { get; set; }
        /// <summary>
        /// A bool with no unset state. A caller that never touches it sends false.
        /// </summary>
        public bool BypassAgencyAndDriverRestrictions { get; set; }
        /// <summary>
        /// Defaults to false, like the other Load flags.
        /// </summary>
        public bool LoadRelatedChildrenFragments { get; set; }
        /// <summary>
        /// Defaults to false. It sits next to LoadPersonInCharge, but this class keeps the two as
        /// separate, independent flags.
        /// </summary>
        public bool LoadMissionDriver { get; set; }
        /// <summary>
        /// Defaults to false. It is independent of LoadRelatedChildrenFragments, and each must be
        /// set on its own.
        /// </summary>
        public bool LoadParentFragmentPackages { get; set; }
        /// <summary>
        ///     Returns only transports with the package's code_svc as the one
        ///     provided.
        /// </summary>
        public string ServiceCode { get; set; }
        /// <summary>
        ///     Does a PostLoad to get name of the person/place with whom there was a
        ///     RDV for.
        /// </summary>
        public bool LoadDistributionMode { get; set; }
        /// <summary>
        ///     Returns only transports that contain at least one package with
        ///     the given TTS track ids.
        /// </summary>
        public List<string> TrackIds { get; set; }
        /// <summary>
        ///     Load transport addresses notes, as you can see here:
        ///     <para>origin_Ongoing_LoadNote = 80,</para>
        ///     <para>destination_Ongoing_LoadNote = 81,</para>
        ///     <para>origin_Done_LoadNote = 90,</para>
        ///     <para>destination_Done_LoadNote = 91,</para>
        /// </summary>
        public bool LoadAddressNotes { get; set; }
        /// <summary>
        ///     Only returns transports with the given pickup address ids.
        /// </summary>
        public List<int> PickupAddressIds { get; set; }
        /// <summary>
        ///     Only returns transports with the given delivery address ids.
        /// </summary>
        public List<int> DeliveryAddressIds { get; set; }
        /// <summary>
        ///     Defines how you want to filter and which date will be considered
        ///     to filter, this one is valid only when one of the 3 properties are
        ///     with value:
        ///     DateLowerBoundary
        ///     DateUpperBoundary
        ///     IsFirstDate
        /// </summary>
        public TransportDateFilter TransportDateFilter { get; set; }
        /// <summary>
        ///     Returns only transports that have current_substate_populated
        ///     with these values (Filtered in MAPSCos).
        /// </summary>
        public List<string> CurrentSubstateCodes { get; set; }
        /// <summary>
        ///     Restricts the return to only transports with a date and time, or
        ///     those without date and time. Valid values are null, true and
        ///     false. Null will not restrict the return.
        /// </summary>
        public bool? HasRendezVous { get; set; }
        /// <summary>
        ///     Returns only transports that belong to one of these customer
        ///     tags.
        /// </summary>
        public List<string> CustomerTags { get; set; }
        /// <summary>
        /// Null unless assigned. An empty list is a distinct value that consumers must treat
        /// explicitly.
        /// </summary>
        public List<string> CustomerCodes { get; set; }
        /// <summary>
        /// Null unless assigned. The same null versus empty distinction as CustomerCodes applies.
        /// </summary>
        public List<string> CustomerFamilyCodes { get; set; }
        /// <summary>
        /// Null unless assigned. The same null versus empty distinction as CustomerCodes applies.
        /// </summary>
        public List<string> DriverTeamCodes { get; set; }
        /// <summary>
        /// Nullable, unlike LinehaulType. Null here means no dock state was supplied, while
        /// LinehaulType always carries some enum value, its default being the member numbered 0.
        /// </summary>
        public TransportDockStateEnum? TransportDockState { get; set; }
        /// <summary>
        ///     Enables search pattern on the receipt and package references.
        ///     Currently only supported for MAPSCos method.
        /// </summary>
        public bool AllowSearchPatternInReceiptAndReferences { get; set; }
        /// <summary>
        ///     If enabled, use the History_package table instead of Package.
        /// </summary>
        public bool LoadPackagesHistory { get; set; }
        /// <summary>
        ///     Returns transports only if It's possible to bypass the transport
        ///     count limit.
        /// </summary>
        public bool BypassTransportCountLimit { get; set; }
        /// <summary>
        /// A reference type, so it is null when the caller does not set it. Any code that reads
        /// paging values from it must cope with that null.
        /// </summary>
        public Pagination Pagination { get; set; }
    }
}
