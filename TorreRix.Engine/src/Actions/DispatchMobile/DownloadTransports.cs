/*
 * Downloads transports (missions) from the dispatch server and reconciles them with the missions
 * already held locally. The XML attributes choose which related data is loaded and which
 * transports are searched for. RunCore calls RunDownload, and ApplyDownloadedTransports then
 * merges history and tracked packages into the downloaded copies. It splits them into new and
 * removable transports, then updates the cache one way when the current frame reports IsChained
 * and another way when it does not. Afterwards it refreshes the screen, notifies new transports
 * and triggers communication processes. DelegateCache keeps lazily built delegates in static
 * fields, so every instance reuses them after the first call creates them.
 */
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.UDFEntity;
using TorreRix.Engine.Enums;
using TorreRix.Engine.Enums.DispatchMobile;
using TorreRix.Engine.Enums.Zollformalitaeten;
using TorreRix.Engine.Helpers;
using TorreRix.Engine.Helpers.Modules;
using TorreRix.Engine.Interfaces;
using TorreRix.Engine.Interfaces.Actions;
using TorreRix.Engine.Interfaces.DispatchMobile;
using TorreRix.Engine.RequestAndOperation;
using TorreRix.Engine.RequestAndOperation.DispatchMobile;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchMobile;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using TorreRix.Engine.Core.Extensions;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    [XmlRoot("DownloadTransports", Namespace = "", IsNullable = false)]
    public partial class DownloadTransports : ProcessAction, ITransportLoadOptions, ITransportsAddressAction, IDownloadDataAction, IWaitScreenAction, IAttributeBag, ITransportSearchDateScopeOverload
    {
        /// <summary>
        /// XmlSerializer does not apply DefaultValue when it deserializes, so the constructor sets
        /// the same values that the DefaultValue(true) and Aucun attributes declare. An element
        /// that omits these attributes therefore gets the documented defaults, and serializing an
        /// unchanged instance writes nothing for them.
        /// </summary>
        public DownloadTransports()
        {
            LoadCustomParameters = true;
            LoadTrackedPoints = true;
            LoadExternalAddressCodes = true;
            LoadCustomer = true;
            LinehaulTransportType = Enums.DispatchMobile.TypeOrdreDeTractionEnum.Aucun;
        }

        /// <summary>
        /// When true, UpdateCacheWhileWorking writes every downloaded mission into the cache even
        /// while the frame is chained, not just the new ones.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ForceUpdateWhileWorking { get; set; }

        /// <summary>
        /// Passed on to the DownloadDeposits action that LoadDeposits runs.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AutoWaitScreen { get; set; }

        /// <summary>
        /// When true, FilterTransportsToNotify drops every mission that matches the tracked-mission
        /// predicate after the service filters have run, so tracked transports are never notified.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool DisableNotificationForTrackedTransports { get; set; }

        [XmlAttribute]
        public string OnNewTransport { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool ShowNewTransportNotification { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool ForceNewTransportNotificationWhileWorking { get; set; }

        [XmlAttribute]
        public string OnNewTransportNotificationClick { get; set; }

        /// <summary>
        /// When true and WayPointQueries.CanLoadTrackedPoints allows it, ApplyDownloadedTransports
        /// calls LoadTrackedPointsFor. A failure there stops the method before the cache is
        /// touched.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(true)]
        public bool LoadTrackedPoints { get; set; }

        [XmlAttribute]
        [DefaultValue(true)]
        public bool LoadCustomParameters { get; set; }

        /// <summary>
        /// Copied onto the DownloadTrackedPoints action built in LoadTrackedPointsFor.
        /// </summary>
        [XmlAttribute]
        public string OnNewTrackedPackageAnnounced { get; set; }

        [XmlAttribute]
        [DefaultValue(true)]
        public bool LoadExternalAddressCodes { get; set; }

        /// <summary>
        /// Tags in this value are replaced, the result is split on '¤', and any new mission whose
        /// Substate is in the list gets its own communication session.
        /// </summary>
        [XmlAttribute]
        public string TransportSubstatesTriggeringCommunicationProcess { get; set; }

        /// <summary>
        /// Same format as the substate list. A new mission whose State is listed triggers one
        /// session that carries the mission and its state.
        /// </summary>
        [XmlAttribute]
        public string TransportStateCodesTriggeringCommunicationProcess { get; set; }

        /// <summary>
        /// '¤'-separated service codes after tag replacement. A new mission whose ServiceCode is in
        /// this list is not notified.
        /// </summary>
        [XmlAttribute]
        public string DisableNotificationForSpecificServices { get; set; }

        /// <summary>
        /// When this list is non-empty, only new missions whose ServiceCode appears in it are
        /// notified. An empty or blank value places no limit.
        /// </summary>
        [XmlAttribute]
        public string EnableNotificationOnlyForSpecificServices { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool ReadNewTransportUsingVocalSynthesis { get; set; }

        /// <summary>
        /// When true, ApplyDownloadedTransports calls MergeTransportHistory before it works out
        /// which missions are new.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool LoadTransportHistory { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool IncludeDeliveredTransports { get; set; }

        /// <summary>
        /// This property has no DefaultValue attribute, so XmlSerializer writes it even when it is
        /// false.
        /// </summary>
        [XmlAttribute]
        public bool LoadServiceDetail { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool LoadTransportAttachmentFiles { get; set; }

        /// <summary>
        /// Validate rejects this flag when it is combined with OnlyUpdateLastTransportEntity.
        /// Either one makes UpdateCacheWhileWorking write all downloaded missions.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool OnlyUpdateTransportsInContext { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool OnlyUpdateLastTransportEntity { get; set; }

        /// <summary>
        /// Expression resolved once for each candidate mission in ShouldNotifyTransport. It must
        /// yield a bool. When it is blank, every mission passes this gate.
        /// </summary>
        [XmlAttribute]
        public string OnBeforeNewTransportNotification { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool LoadTransportOperator { get; set; }

        [XmlAttribute]
        public string TransportIds { get; set; }

        /// <summary>
        /// Tag-replaced list of integer ids that GetTransportsToRemove hands to
        /// PreservedTransportFilter. It is ignored when PreserveAllTransportsInCache is true.
        /// </summary>
        [XmlAttribute]
        public string TransportIdsToPreserveInCache { get; set; }

        [XmlAttribute]
        public string MissionIds { get; set; }

        [XmlAttribute]
        public string LtaNumbers { get; set; }

        [XmlAttribute]
        public string PickupAddressIds { get; set; }

        [XmlAttribute]
        public string DeliveryAddressIds { get; set; }

        [XmlAttribute]
        public string RoundIds { get; set; }

        [XmlAttribute]
        public string Reference1 { get; set; }

        [XmlAttribute]
        public string Reference2 { get; set; }

        [XmlAttribute]
        public string Reference3 { get; set; }

        [XmlAttribute]
        public string Receipt { get; set; }

        [XmlAttribute]
        public string SpecificBarcodeConfigurationName { get; set; }

        [XmlAttribute]
        public string Barcode { get; set; }

        [XmlAttribute]
        [DefaultValue(true)]
        public bool LoadCustomer { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool LoadNotes { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool LoadAddressNotes { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool AppendResultsOnIterator { get; set; }

        [XmlAttribute]
        public String OnDownloadSucceeded { get; set; }

        [XmlAttribute]
        public string OnNoResult { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool LoadPickupDeposit { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool LoadDeliveryDeposit { get; set; }

        /// <summary>
        /// When the frame is chained, removable missions are taken out of the cache only if this is
        /// true.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AllowTransportDeallocationWhileWorking { get; set; }

        /// <summary>
        /// Runs after deallocated missions are removed while the frame is chained. It receives
        /// those missions as OrderViewModel instances.
        /// </summary>
        [XmlAttribute]
        public string OnTransportDeallocatedWhileWorking { get; set; }


        [XmlAttribute]
        public string DispatchTrackId { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool LoadLinehaul { get; set; }

        /// <summary>
        /// The DefaultValue matches the value set in the constructor, so XmlSerializer omits the
        /// attribute when the type is still Aucun.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(TypeOrdreDeTractionEnum.Aucun)]
        public TypeOrdreDeTractionEnum LinehaulTransportType { get; set; }

        [XmlAttribute]
        public string LinehaulIds { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool LoadAddressConstraints { get; set; }

        [XmlAttribute]
        public string AgencyCode { get; set; }

        [XmlAttribute]
        public string PackagesCodes { get; set; }

        [XmlAttribute]
        public string PackageReference1 { get; set; }

        [XmlAttribute]
        public string PackageReference2 { get; set; }

        [XmlAttribute]
        public string PackageReference3 { get; set; }

        [XmlAttribute]
        public string PackageReference4 { get; set; }

        [XmlAttribute]
        public string PackageReference5 { get; set; }

        [XmlAttribute]
        public string PackageReference6 { get; set; }

        [XmlAttribute]
        public string PackageReference7 { get; set; }

        [XmlAttribute]
        public string PackageReference8 { get; set; }

        [XmlAttribute]
        public string TransportStateCodes { get; set; }

        /// <summary>
        /// Validate requires this flag whenever LoadAllFragments is set. It also makes
        /// IsUnrestricted return false.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool DisableAgencyAndDriverRestriction { get; set; }

        [XmlAttribute]
        public string ServiceCodes { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool LoadDistributionMode { get; set; }

        /// <summary>
        /// When true, GetTransportsToRemove returns an empty list, so no cached mission is ever
        /// removed by this action.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool PreserveAllTransportsInCache { get; set; }

        /// <summary>
        /// Validate accepts this only when LoadAssignedDriver and DisableAgencyAndDriverRestriction
        /// are both true.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool LoadAllFragments { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool LoadAssignedDriver { get; set; }

        /// <summary>
        /// A non-blank value makes IsUnrestricted return false.
        /// </summary>
        [XmlAttribute]
        public string SearchOverNMonths { get; set; }

        /// <summary>
        /// This property has no DefaultValue attribute, so XmlSerializer always writes it.
        /// </summary>
        [XmlAttribute]
        public OrdersVisibilityReferenceDateEnum TransportVisibilityReferenceDate { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool LoadParentFragmentPackages { get; set; }

        [XmlAttribute]
        public string CurrentSubstateCodes { get; set; }

        [XmlAttribute]
        public string HasRendezVous { get; set; }

        [XmlAttribute]
        public string CustomerTags { get; set; }

        [XmlAttribute]
        public string CustomerCodes { get; set; }

        [XmlAttribute]
        public string CustomerFamilyCodes { get; set; }

        [XmlAttribute]
        public string DriverTeamCodes { get; set; }

        [XmlAttribute]
        public string TransportDockState { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool LoadScheduledTransportDetail { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool LoadCustomerBillingInfo { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool AllowSearchPatternInReceiptAndReferences { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool LoadPackagesHistory { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool BypassTransportCountLimit { get; set; }

        /// <summary>
        /// Kept as a string so it can hold tags. ShouldSerializeFromDateUtc leaves it out of the
        /// XML when it is null or empty.
        /// </summary>
        [XmlAttribute]
        public string FromDateUtc { get; set; }

        [XmlAttribute]
        public string ToDateUtc { get; set; }

        /// <summary>
        /// Kept as a string, like MaxResultsPerPage. Each has a ShouldSerialize method that omits
        /// it when it is empty.
        /// </summary>
        [XmlAttribute]
        public string PageIndex { get; set; }

        [XmlAttribute]
        public string MaxResultsPerPage { get; set; }

        /// <summary>
        /// Excluded from both XML and JSON serialization, so it only lasts as long as the in-memory
        /// instance.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public string Sort { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public string FieldsWithDescendingSort { get; set; }

        /// <summary>
        /// Returns true only when the agency/driver restriction is still active and TransportIds,
        /// MissionIds, TransportStateCodes and SearchOverNMonths are all null, empty or whitespace.
        /// For example, TransportIds = "12" makes it false, and so does
        /// DisableAgencyAndDriverRestriction = true.
        /// </summary>
        internal bool IsUnrestricted()
        {
            return !this.DisableAgencyAndDriverRestriction && this.TransportIds.IsNullOrWhiteSpace() && this.MissionIds.IsNullOrWhiteSpace() && this.TransportStateCodes.IsNullOrWhiteSpace()
                   && this.SearchOverNMonths.IsNullOrWhiteSpace();
        }


        /// <summary>
        /// Passes null as the second argument of RunDownload.
        /// </summary>
        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            return this.RunDownload(context, null);
        }

        /// <summary>
        /// Matcher for queued worker requests. It is true when the request's ActionARealiser is any
        /// of the listed actions, all of which change a transport or one of its packages,
        /// addresses, contacts, comments or schedule.
        /// </summary>
        private static bool IsTransportRequest(CompiledRequest request)
        {
            return Extension.Any(request.ActionARealiser,
                ActionARealiserEnum.AjouterColisOrdre,
                ActionARealiserEnum.AnomalieOrdre,
                ActionARealiserEnum.LitigeOrdre,
                ActionARealiserEnum.AccepterOrdre,
                ActionARealiserEnum.RefuserOrdre,
                ActionARealiserEnum.EnleverOrdre,
                ActionARealiserEnum.LivrerOrdre,
                ActionARealiserEnum.ChangerSousEtatOrdre,
                ActionARealiserEnum.EnvoyerFichierOrdre,
                ActionARealiserEnum.EnvoyerSignatureOrdre,
                ActionARealiserEnum.EnvoyerPhotoOrdre,
                ActionARealiserEnum.ModifierParametreEDIOrdre,
                ActionARealiserEnum.ModifierCommentaireOrdre,
                ActionARealiserEnum.EnleverColis,
                ActionARealiserEnum.LivrerColis,
                ActionARealiserEnum.ChangerEtatColis,
                ActionARealiserEnum.ModifierRecepisse,
                ActionARealiserEnum.ModifierReference1,
                ActionARealiserEnum.ModifierReference2,
                ActionARealiserEnum.ModifierReference3,
                ActionARealiserEnum.ModifierCommentaireEnlevement,
                ActionARealiserEnum.ModifierCommentaireLivraison,
                ActionARealiserEnum.ModifierEmargeEnlevement,
                ActionARealiserEnum.ModifierEmargeLivraison,
                ActionARealiserEnum.ModifierColisOrdre,
                ActionARealiserEnum.ModifierAdresseEnlevement,
                ActionARealiserEnum.ModifierAdresseLivraison,
                ActionARealiserEnum.ModifierContactEnlevement,
                ActionARealiserEnum.ModifierContactLivraison,
                ActionARealiserEnum.ModifierEncombrementOrdre,
                ActionARealiserEnum.ModifierStatutTransportSecurise,
                ActionARealiserEnum.ModifierNotes,
                ActionARealiserEnum.SupprimerColisOrdre,
                ActionARealiserEnum.ModifierVehiculeOrdre,
                ActionARealiserEnum.ModifierDistanceOrdre,
                ActionARealiserEnum.ModifierSousPrestationOrdre,
                ActionARealiserEnum.ModifierConsignesOrdre,
                ActionARealiserEnum.ModifierHorairePrevuEnlevement,
                ActionARealiserEnum.ModifierHorairePrevuLivraison);
        }

        /// <summary>
        /// Hands IsTransportRequest to the worker's TryRetryRequest and returns its result.
        /// UpdateCacheWhileIdle skips its cache update when this returns true.
        /// </summary>
        private static bool HasPendingTransportRequests(WorkflowContext context)
        {
            WorkflowBackgroundWorker worker = context.Engine.Worker;
            return worker.TryRetryRequest(new WorkflowBackgroundWorker.RequestMatcher(IsTransportRequest), context);
        }

        /// <summary>
        /// Runs DelegateCache.Instance.ProcessMission on each mission through SafeForEach. The
        /// delegate is created on the first call and stored in a static field, so later calls reuse
        /// it.
        /// </summary>
        internal static void ProcessMissions(ICollection<Mission> missions)
        {
            Action<Mission> callback = DelegateCache.MissionCallback;
            if (callback == null)
            {
                callback = DelegateCache.Instance.ProcessMission;
                DelegateCache.MissionCallback = callback;
            }
            CollectionExtensions.SafeForEach(missions, callback);
        }

        /// <summary>
        /// Fills the filter from the current frame's entities in priority order. The first match
        /// wins: a decoded barcode with a positive IdOt gives a single transport id; otherwise a
        /// decoded barcode with a configuration gives the raw barcode plus the configuration id;
        /// otherwise a non-empty mission list gives its ids; otherwise the method fails. For
        /// example, IdOt = 0 with a configuration set takes the second branch.
        /// </summary>
        private static IWorkflowResponse FillFilterFromContext(WorkflowContext context, MobileDispatchHelpers.TransportFilter filter)
        {
            IDispatchMobileEntities entities = context.GetCurrentFrame().GetEntities() as IDispatchMobileEntities;
            if (entities == null)
            {
                // The frame's entities are not dispatch-mobile entities, so no filter can be built
                // and a translated error is returned.
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2037953305), context) };
            }

            if (entities.DecodedBarcode != null && entities.DecodedBarcode.IdOt.HasValue && entities.DecodedBarcode.IdOt.Value > 0)
            {
                filter.SetFilter(new List<int> { entities.DecodedBarcode.IdOt.Value });
            }
            else if (entities.DecodedBarcode != null && entities.DecodedBarcode.Configuration != null)
            {
                filter.SetFilter(entities.BarcodeRaw);
                filter.SetBarcodeConfigurationId(entities.DecodedBarcode.Configuration.Id);
            }
            else if (!CollectionExtensions.IsCollectionNullOrEmpty(entities.Missions))
            {
                // Mission ids are projected and then kept only if IsValidId accepts them. Both
                // delegates are cached in DelegateCache on first use.
                filter.SetFilter(((IEnumerable<Mission>)entities.Missions)
                    .Select(DelegateCache.MissionIdProjection ?? (DelegateCache.MissionIdProjection = DelegateCache.Instance.GetMissionId))
                    .Where(DelegateCache.ValidIdFilter ?? (DelegateCache.ValidIdFilter = DelegateCache.Instance.IsValidId))
                    .ToList());
            }
            else
            {
                // There is no barcode and no mission to search by, so the method fails with a
                // translated message and leaves the filter unset.
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2037953375), context) };
            }

            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// Substate communications run before state communications. Any exception from either is
        /// logged rather than passed up, so a communication failure never fails the download. An
        /// exception in the substate pass also skips the state pass.
        /// </summary>
        private void TriggerCommunicationProcesses(WorkflowContext context, List<Mission> missions)
        {
            try
            {
                this.TriggerSubstateCommunications(context, missions);
                this.TriggerStateCommunications(context, missions);
            }
            catch (Exception ex)
            {
                LoggingTools.LogError(StreamStateHolder.GetString(-2037953506), ex, true, context);
            }
        }

        private void TriggerStateCommunications(WorkflowContext context, IEnumerable<Mission> missions)
        {
            // Tags in the configured value are resolved against the DataSource before it is split
            // on '¤'. A null, empty or blank value produces an empty list, and the method returns
            // early.
            List<string> stateCodes = WorkflowEngine.ReplaceTagsInternal(context, TransportStateCodesTriggeringCommunicationProcess, base.DataSource).SplitStrings('¤', true, true);
            if (CollectionExtensions.IsCollectionNullOrEmpty(stateCodes))
            {
                return;
            }

            foreach (Mission mission in missions)
            {
                if (!CollectionExtensions.SafeContains(stateCodes, mission.State, true))
                {
                    continue;
                }

                // Each matching mission gets its own session holding the mission, its state and a
                // fresh CommunicationContext. Three matching missions therefore trigger three
                // times.
                CommunicationRegistry.CommunicationSession session = new CommunicationRegistry.CommunicationSession();
                session.Add(mission);
                session.Add(mission.State);
                session.Add(new CommunicationContext());
                CommunicationRegistry.Trigger(context, session);
            }
        }

        private void TriggerSubstateCommunications(WorkflowContext context, IEnumerable<Mission> missions)
        {
            // Uses the same tag replacement and '¤' split as the state list, but with a different
            // last SplitStrings argument.
            List<string> substateCodes = WorkflowEngine.ReplaceTagsInternal(context, TransportSubstatesTriggeringCommunicationProcess, base.DataSource).SplitStrings('¤', true, false);
            if (CollectionExtensions.IsCollectionNullOrEmpty(substateCodes))
            {
                return;
            }

            foreach (Mission mission in missions)
            {
                if (!CollectionExtensions.SafeContains(substateCodes, mission.Substate, true))
                {
                    continue;
                }

                // Unlike the state pass, the substate is added through AddSubstate rather than
                // Add.
                CommunicationRegistry.CommunicationSession session = new CommunicationRegistry.CommunicationSession();
                session.Add(mission);
                session.AddSubstate(mission.Substate);
                session.Add(new CommunicationContext());
                CommunicationRegistry.Trigger(context, session);
            }
        }

        /// <summary>
        /// For each mission, fills the translated format with the mission number and the lowercased
        /// pickup and delivery cities, using an empty string for a null city. It then plays the
        /// text through voice synthesis. A failure is logged only when the response is not Handled,
        /// and the loop goes on to the next mission.
        /// </summary>
        private static void ReadMissionsAloud(IEnumerable<Mission> missions, WorkflowContext context)
        {
            foreach (Mission mission in missions)
            {
                // The translation is fetched again for every mission, inside the loop.
                string format = EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2037953059), context);
                string text = string.Format(CultureInfo.InvariantCulture, format, mission.MissionNumber,
                    (mission.PickedUpPoint.City ?? string.Empty).SafeToLower(),
                    (mission.DeliveryPoint.City ?? string.Empty).SafeToLower());

                IWorkflowResponse response = TypeHolder.Execute(new PlaySound { SynthesisVoiceText = text, Output = PlaySound.AudioSource.SynthesisVoice }, context, false);
                if (response.Succeeded)
                {
                    continue;
                }

                if (!response.Handled)
                {
                    response.LogAsError(context);
                }
            }
        }

        /// <summary>
        /// Returns true when no OnBeforeNewTransportNotification expression is set. Otherwise the
        /// mission is wrapped in a single OrderViewModel, its flags are set, and the expression is
        /// resolved against it. The result is unboxed to bool, so an expression that yields
        /// anything else throws.
        /// </summary>
        private bool ShouldNotifyTransport(Mission mission, WorkflowContext context)
        {
            if (OnBeforeNewTransportNotification.IsNullOrWhiteSpace())
            {
                return true;
            }

            OrderViewModel viewModel = new OrderViewModel(mission, context);
            List<OrderViewModel> viewModels = new List<OrderViewModel>();
            viewModels.Add(viewModel);
            ViewModelBase.SetViewModelsFlags(context, viewModels, base.DataSource);
            return (bool)WorkflowStates.ResolveResponse(OnBeforeNewTransportNotification, viewModel, context);
        }

        /// <summary>
        /// A mission is kept only if it passes three gates in order: ShouldNotifyTransport; its
        /// ServiceCode is not in the disabled list, when that list has entries; and its ServiceCode
        /// is in the enabled list, when that list has entries. For example, with disabled "EXP" and
        /// an empty enabled list, a mission with service "STD" is kept and one with "EXP" is
        /// dropped.
        /// </summary>
        private List<Mission> FilterTransportsToNotify(WorkflowContext context, IEnumerable<Mission> missions)
        {
            List<string> disabledServices = WorkflowEngine.ReplaceTagsInternal(context, DisableNotificationForSpecificServices, base.DataSource).SplitStrings('¤', true, false);
            List<string> enabledServices = WorkflowEngine.ReplaceTagsInternal(context, EnableNotificationOnlyForSpecificServices, base.DataSource).SplitStrings('¤', true, false);
            List<Mission> result = new List<Mission>();
            foreach (Mission mission in missions)
            {
                if (this.ShouldNotifyTransport(mission, context))
                {
                    if (CollectionExtensions.IsCollectionNullOrEmpty(disabledServices) || !CollectionExtensions.SafeContains(disabledServices, mission.ServiceCode, true))
                    {
                        if (CollectionExtensions.IsCollectionNullOrEmpty(enabledServices) || CollectionExtensions.SafeContains(enabledServices, mission.ServiceCode, true))
                        {
                            result.Add(mission);
                        }
                    }
                }
            }

            // Tracked missions are removed after the service filters, so they are excluded even if
            // listed in EnableNotificationOnlyForSpecificServices.
            if (DisableNotificationForTrackedTransports)
            {
                result.RemoveAll(DelegateCache.TrackedMissionFilter ?? (DelegateCache.TrackedMissionFilter = DelegateCache.Instance.IsTracked));
            }

            return result;
        }

        /// <summary>
        /// Builds a DownloadTrackedPoints action that carries this action's process attributes.
        /// When there are new missions and none were removed, only the new missions' ids are
        /// downloaded. Otherwise both lists are null. For example, one removed mission forces the
        /// null-list download even if ten missions are new.
        /// </summary>
        private IWorkflowResponse LoadTrackedPointsFor(ICollection<Mission> missions, bool hasRemovedMissions, WorkflowContext context)
        {
            DownloadTrackedPoints action = new DownloadTrackedPoints { OnNewTrackedPackageAnnounced = OnNewTrackedPackageAnnounced, LoadExternalAddressCodes = LoadExternalAddressCodes };
            Instruction.CopyProcessActionAttributes(this, action, true);
            if (!CollectionExtensions.IsCollectionNullOrEmpty(missions) && !hasRemovedMissions)
            {
                CollectionExtensions.GenericCollectionConverter<Mission, int> converter = DelegateCache.MissionIdConverter;
                if (converter == null)
                {
                    converter = DelegateCache.Instance.ToMissionId;
                    DelegateCache.MissionIdConverter = converter;
                }

                return action.Download((List<WayPoint>)null, TorreRix.Engine.CollectionExtensions.SafeConvertAll(missions, converter), context);
            }

            return action.Download((List<WayPoint>)null, (List<int>)null, context);
        }

        /// <summary>
        /// For each downloaded mission that has a matching cached mission, finds the substate codes
        /// present in the cached history but absent from the downloaded one, and appends them as
        /// history lines. For example, cached {A, B} and downloaded {A} add one line with
        /// SubstateCode B, a null StateCode and the current local time. Downloaded missions with no
        /// cached match are left unchanged.
        /// </summary>
        private static void MergeTransportHistory(IEnumerable<Mission> downloadedMissions, ICollection<Mission> cachedMissions, WorkflowContext context)
        {
            foreach (Mission mission in downloadedMissions)
            {
                HistoryMissionState state = new HistoryMissionState();
                state.Mission = mission;
                Mission cachedMission = cachedMissions.FirstOrDefault(state.Matches);
                if (cachedMission == null)
                {
                    continue;
                }

                List<string> missingSubstates = MissionHistoryQueries.GetSubstateCodes(cachedMission)
                    .Except(MissionHistoryQueries.GetSubstateCodes(state.Mission))
                    .ToList();
                if (CollectionExtensions.IsCollectionNullOrEmpty(missingSubstates))
                {
                    continue;
                }

                // The downloaded mission may have no history list, so one is created before lines
                // are appended.
                if (state.Mission.HistoryLines == null)
                {
                    state.Mission.HistoryLines = new List<MissionHistoryLine>();
                }

                foreach (string substate in missingSubstates)
                {
                    state.Mission.HistoryLines.Add(new MissionHistoryLine { ActionLocalDate = DateTimeTools.GetLocal(context), StateCode = null, SubstateCode = substate, Comment = null });
                }
            }
        }

        /// <summary>
        /// Does nothing unless the current frame is chained. For each downloaded mission with a
        /// matched cached mission that has packages, package state is first copied onto the
        /// downloaded packages. Then every cached package accepted by IsFilteredPackage is added to
        /// the downloaded mission when IsDifferentPackage holds for all downloaded packages. All is
        /// true on an empty list, so a downloaded mission with no packages receives every such
        /// cached package.
        /// </summary>
        private static void MergeTrackedPackages(IEnumerable<Mission> downloadedMissions, IList<Mission> cachedMissions, WorkflowContext context)
        {
            if (!context.GetCurrentFrame().IsChained)
            {
                return;
            }

            foreach (Mission mission in downloadedMissions)
            {
                PackageMissionState state = new PackageMissionState();
                state.Mission = mission;
                MissionPackageState cached = new MissionPackageState();
                cached.Mission = cachedMissions.FirstOrDefault(state.Matches);
                if (cached.Mission == null)
                {
                    continue;
                }

                if (CollectionExtensions.IsCollectionNullOrEmpty(cached.Mission.Packages))
                {
                    continue;
                }

                CollectionExtensions.SafeForEach(state.Mission.Packages, cached.CopyPackageState);
                foreach (Package package in ((IEnumerable<Package>)cached.Mission.Packages).Where(DelegateCache.PackageFilter ?? (DelegateCache.PackageFilter = DelegateCache.Instance.IsFilteredPackage)))
                {
                    PackageSelector selector = new PackageSelector();
                    selector.Package = package;
                    if (((IEnumerable<Package>)state.Mission.Packages).All(selector.IsDifferentPackage))
                    {
                        MissionHistoryQueries.AddPackage(state.Mission, selector.Package);
                    }
                }
            }
        }

        /// <summary>
        /// Applies each cached parameter entry to the given parameter collection through
        /// CustomParameterUpdater.Apply. A null or empty cache leaves the parameters unchanged.
        /// </summary>
        private static void ApplyCachedCustomParameters(ICollection<CustomOrderParameterCache> cachedParameters, ICollection<CustomOrderParameter> parameters)
        {
            CustomParameterUpdater updater = new CustomParameterUpdater();
            updater.Parameters = parameters;
            if (CollectionExtensions.IsCollectionNullOrEmpty(cachedParameters))
            {
                return;
            }

            CollectionExtensions.SafeForEach(cachedParameters, updater.Apply);
        }

        /// <summary>
        /// Returns the cached missions that PreservedTransportFilter.IsRemovable accepts, judged
        /// against the downloaded list and the preserved ids. When PreserveAllTransportsInCache is
        /// set, the method returns an empty list before the preserved ids are parsed.
        /// </summary>
        private List<Mission> GetTransportsToRemove(List<Mission> downloadedMissions, List<Mission> cachedMissions, WorkflowContext context)
        {
            PreservedTransportFilter filter = new PreservedTransportFilter();
            filter.Context = context;
            filter.Missions = downloadedMissions;
            if (PreserveAllTransportsInCache)
            {
                return new List<Mission>();
            }

            filter.PreservedIds = StringExtensions.SplitIntegers(WorkflowEngine.ReplaceTagsInternal(filter.Context, TransportIdsToPreserveInCache, base.DataSource), filter.Context);
            return cachedMissions.Where(filter.IsRemovable).ToList();
        }

        /// <summary>
        /// Returns the downloaded missions that ExcludedMissionFilter, built over the cached list,
        /// does not exclude. The order of the downloaded list is kept.
        /// </summary>
        private List<Mission> GetNewTransports(List<Mission> downloadedMissions, List<Mission> cachedMissions)
        {
            ExcludedMissionFilter filter = new ExcludedMissionFilter();
            filter.Missions = cachedMissions;
            return downloadedMissions.Where(filter.IsNotExcluded).ToList();
        }

        /// <summary>
        /// The merge steps run first so that the downloaded missions carry the cached history and
        /// packages. The new and removed lists are worked out before any cache update. If
        /// PrepareMissions fails, the method returns before any local data changes. When
        /// DoNotChangeLocalData is set, the method reports success after preparation only.
        /// </summary>
        private IWorkflowResponse ApplyDownloadedTransports(List<Mission> downloadedMissions, List<Mission> cachedMissions, PaginationResult pagination, bool skipUpdate, WorkflowContext context)
        {
            if (LoadTransportHistory)
            {
                MergeTransportHistory(downloadedMissions, cachedMissions, context);
            }

            MergeTrackedPackages(downloadedMissions, cachedMissions, context);
            MergeLocalMissionData(downloadedMissions, context);
            List<Mission> newMissions = this.GetNewTransports(downloadedMissions, cachedMissions);
            List<Mission> removedMissions = this.GetTransportsToRemove(downloadedMissions, cachedMissions, context);
            IWorkflowResponse response = this.PrepareMissions(downloadedMissions, context);
            if (!response.Succeeded)
            {
                return response;
            }

            if (!base.DoNotChangeLocalData)
            {
                if (pagination != null)
                {
                    // The page number and page count are stored only when pagination came back, so
                    // a result without pagination leaves the previous values in the frame.
                    context.GetCurrentFrame().SetValue<int>(ElementMetierEnum.AttributIndexPaginationMissionChauffeur, pagination.PageNumber);
                    context.GetCurrentFrame().SetValue<int>(ElementMetierEnum.AttributTotalPaginationMissionChauffeur, pagination.PagesCount);
                }

                if (LoadTrackedPoints && WayPointQueries.CanLoadTrackedPoints(context))
                {
                    // LoadTrackedPointsFor receives the new missions together with a flag saying
                    // whether any missions are being removed.
                    IWorkflowResponse trackedPointsResponse = this.LoadTrackedPointsFor(newMissions, !CollectionExtensions.IsCollectionNullOrEmpty(removedMissions), context);
                    if (!trackedPointsResponse.Succeeded)
                    {
                        return trackedPointsResponse;
                    }
                }

                // An unchained frame takes the idle path, which may replace every cached mission.
                // A chained frame takes the working path, which by default only adds new missions.
                if (!context.GetCurrentFrame().IsChained)
                {
                    UpdateCacheWhileIdle(context, downloadedMissions, removedMissions, skipUpdate);
                }
                else
                {
                    this.UpdateCacheWhileWorking(context, downloadedMissions, newMissions, removedMissions);
                }

                // The screen is refreshed only when at least one mission was added or removed, so
                // an unchanged download does not redraw.
                if (!CollectionExtensions.IsCollectionNullOrEmpty(newMissions) || !CollectionExtensions.IsCollectionNullOrEmpty(removedMissions))
                {
                    context.Screen.Content.Refresh(context);
                }

                // A notification failure returns before communication processes run, so no
                // communications are triggered for that download.
                IWorkflowResponse notificationResponse = this.NotifyNewTransports(newMissions, context);
                if (!notificationResponse.Succeeded)
                {
                    return notificationResponse;
                }

                TriggerCommunicationProcesses(context, newMissions);
            }

            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// The full cache update is skipped when skipUpdate is set or when the worker has queued
        /// transport requests. Removal still runs in every case.
        /// </summary>
        private static void UpdateCacheWhileIdle(WorkflowContext context, List<Mission> downloadedMissions, List<Mission> removedMissions, bool skipUpdate)
        {
            if (!skipUpdate && !HasPendingTransportRequests(context))
            {
                UpdateMissionsInCache(downloadedMissions, context);
            }

            RemoveMissionsFromCache(removedMissions, downloadedMissions, context);
        }

        /// <summary>
        /// All downloaded missions are written only when one of the three flags is set. New
        /// missions are then written in every case. Removal runs only when
        /// AllowTransportDeallocationWhileWorking is true and there is something to remove. The
        /// deallocation callback runs only after that removal.
        /// </summary>
        private void UpdateCacheWhileWorking(WorkflowContext context, List<Mission> downloadedMissions, List<Mission> newMissions, List<Mission> removedMissions)
        {
            if (OnlyUpdateTransportsInContext || OnlyUpdateLastTransportEntity || ForceUpdateWhileWorking)
            {
                UpdateMissionsInCache(downloadedMissions, context);
            }

            UpdateMissionsInCache(newMissions, context);
            if (AllowTransportDeallocationWhileWorking && !CollectionExtensions.IsCollectionNullOrEmpty(removedMissions))
            {
                RemoveMissionsFromCache(removedMissions, downloadedMissions, context);
                if (!OnTransportDeallocatedWhileWorking.IsNullOrWhiteSpace())
                {
                    List<OrderViewModel> viewModels = ViewModelBase.ToViewModels<Mission, OrderViewModel>(removedMissions, base.DataSource, context);
                    WorkflowEngine.Exec(OnTransportDeallocatedWhileWorking, context, viewModels);
                }
            }
        }

        /// <summary>
        /// Collects distinct positive address ids: pickup ids when LoadPickupDeposit is set and
        /// delivery ids when LoadDeliveryDeposit is set. For example, pickup 5, delivery 5 and
        /// pickup 7 give [5, 7]. Unless reloadAll is set, ids that are already loaded are dropped.
        /// When none remain, the method succeeds without calling DownloadDeposits.
        /// </summary>
        private IWorkflowResponse LoadDeposits(IEnumerable<Mission> missions, bool reloadAll, WorkflowContext context)
        {
            DepositContext depositContext = new DepositContext();
            depositContext.Context = context;
            List<int> addressIds = new List<int>();
            foreach (Mission mission in missions)
            {
                if (LoadPickupDeposit && mission.PickedUpPoint.AddressId > 0 && !addressIds.Contains(mission.PickedUpPoint.AddressId))
                {
                    addressIds.Add(mission.PickedUpPoint.AddressId);
                }

                if (LoadDeliveryDeposit && mission.DeliveryPoint.AddressId > 0 && !addressIds.Contains(mission.DeliveryPoint.AddressId))
                {
                    addressIds.Add(mission.DeliveryPoint.AddressId);
                }
            }

            if (!reloadAll)
            {
                addressIds.RemoveAll(depositContext.IsAlreadyLoaded);
            }

            if (CollectionExtensions.IsCollectionNullOrEmpty(addressIds))
            {
                return new WorkflowResponse { Succeeded = true };
            }

            return TypeHolder.Execute(new DownloadDeposits { AutoWaitScreen = AutoWaitScreen, AddressIds = CollectionExtensions.JoinValues(addressIds) }, depositContext.Context);
        }

        /// <summary>
        /// Rejects three flag combinations before base validation: both update-scope flags
        /// together, LoadAllFragments without LoadAssignedDriver, and LoadAllFragments without
        /// DisableAgencyAndDriverRestriction.
        /// </summary>
        internal override IWorkflowResponse Validate(WorkflowContext context)
        {
            if (OnlyUpdateTransportsInContext && OnlyUpdateLastTransportEntity)
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037952579) };
            }

            if (LoadAllFragments && !LoadAssignedDriver)
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037952756) };
            }

            if (LoadAllFragments && !DisableAgencyAndDriverRestriction)
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037954402) };
            }

            return base.Validate(context);
        }

        /// <summary>
        /// XmlSerializer calls ShouldSerialize methods by property name. Each of these returns
        /// false for a null or empty value so the attribute is omitted. EditorBrowsable hides them
        /// from IntelliSense.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeFromDateUtc()
        {
            return !string.IsNullOrEmpty(FromDateUtc);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeToDateUtc()
        {
            return !string.IsNullOrEmpty(ToDateUtc);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializePageIndex()
        {
            return !string.IsNullOrEmpty(PageIndex);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMaxResultsPerPage()
        {
            return !string.IsNullOrEmpty(MaxResultsPerPage);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeSort()
        {
            return !string.IsNullOrEmpty(Sort);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeFieldsWithDescendingSort()
        {
            return !string.IsNullOrEmpty(FieldsWithDescendingSort);
        }

        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Static delegate slots shared by all DownloadTransports instances. Each slot is
            /// filled from Instance the first time it is needed and reused afterwards.
            /// </summary>
            public static CollectionExtensions.GenericCollectionConverter<string, OrderStateEnum> OrderStateConverter;
            public static Func<Mission, int> MissionIdSelector;
            public static Func<int, bool> IdFilter;
            public static Predicate<Mission> MissionFilter;
            public static Comparison<PackageReference> PackageComparer;
            public static Action<Mission> MissionCallback;
            public static Func<Mission, int> MissionIdProjection;
            public static Func<int, bool> ValidIdFilter;
            public static Predicate<Mission> TrackedMissionFilter;
            public static CollectionExtensions.GenericCollectionConverter<Mission, int> MissionIdConverter;
            public static Func<Package, bool> PackageFilter;
            public static Func<Mission, string> MissionStateSelector;
            /// <summary>
            /// The single object whose methods back the cached delegates.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();
        }

        private sealed class CustomParameterCacheHolder
        {
            /// <summary>
            /// Holder for a single cache entry.
            /// </summary>
            public CustomOrderParameterCache Cache;
        }

        private sealed class PaginationContext
        {
            /// <summary>
            /// The action this pagination state belongs to, kept next to the result it produced.
            /// </summary>
            public DownloadTransports Owner;
            public PaginationResult PaginationResult;
        }

        private sealed partial class PreservedTransportFilter
        {
            /// <summary>
            /// Assigned from TransportIdsToPreserveInCache only when PreserveAllTransportsInCache
            /// is false.
            /// </summary>
            public List<int> PreservedIds;
            public WorkflowContext Context;
            /// <summary>
            /// The downloaded missions that cached missions are checked against in IsRemovable.
            /// </summary>
            public List<Mission> Missions;
        }

        private sealed class LastMissionHolder
        {
            public Mission Mission;
        }

        private sealed class MissionLookup
        {
            public Mission Mission;
        }

        private sealed class MissionPairHolder
        {
            public Mission Mission;
        }

        private sealed partial class ExcludedMissionFilter
        {
            /// <summary>
            /// The cached missions that IsNotExcluded compares each downloaded mission against.
            /// </summary>
            public List<Mission> Missions;
        }

        private sealed partial class DepositContext
        {
            /// <summary>
            /// Supplies the context for IsAlreadyLoaded and for running DownloadDeposits.
            /// </summary>
            public WorkflowContext Context;
        }

        private sealed class AddressIdFilter
        {
            public int AddressId;
        }

        private sealed partial class HistoryMissionState
        {
            /// <summary>
            /// The downloaded mission. Its Matches method looks up the cached counterpart, and
            /// missing substates are appended to it.
            /// </summary>
            public Mission Mission;
        }

        private sealed partial class PackageMissionState
        {
            /// <summary>
            /// The downloaded mission whose Matches method finds the cached copy.
            /// </summary>
            public Mission Mission;
        }

        private sealed class PackageHolder
        {
            public Package Package;
        }

        private sealed partial class MissionPackageState
        {
            /// <summary>
            /// The matched cached mission. CopyPackageState uses its packages as the source of
            /// package state.
            /// </summary>
            public Mission Mission;
        }

        private sealed partial class PackageSelector
        {
            /// <summary>
            /// The cached package that IsDifferentPackage compares with each downloaded package.
            /// </summary>
            public Package Package;
        }

        private sealed partial class CustomParameterUpdater
        {
            /// <summary>
            /// The target collection that Apply updates from each cached entry.
            /// </summary>
            public ICollection<CustomOrderParameter> Parameters;
        }
    }
}
