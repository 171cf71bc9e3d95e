using System.Collections.Generic;
using System.Linq;
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using TorreRix.Engine.Core;
using System.Resources;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.ExtensionMethods;
using System.Globalization;
using TorreRix.Engine.Enums.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.ViewModels.DispatchMobile;
using System.Threading;
using Newtonsoft.Json;
using TorreRix.Engine.API.DispatchMobile.Request;

namespace TorreRix.Engine.Actions.DispatchMobile {
        [XmlRoot("Alerting", Namespace = "", IsNullable = false)]
        public sealed partial class Alerting : ProcessAction, ITransportLoadOptions
        {
            #region Constructors

            /// <summary>
            /// Sets the two true defaults and the linehaul type here so they match their
            /// DefaultValue attributes. XmlSerializer leaves out attributes that equal
            /// DefaultValue, so a mismatch would change the value after a save and reload.
            /// </summary>
            public Alerting()
            {
                LoadCustomParameters = true;
                LoadCustomer = true;
                LinehaulTransportType = TypeOrdreDeTractionEnum.Aucun;
            }
            #endregion

            #region Configuration

            [XmlAttribute]
            [DefaultValue(false)]
            public bool DisableIfDriverIsWorking { get; set; }

            [DefaultValue(false)]
            [XmlAttribute]
            public bool AutoWaitScreen { get; set; }

            [DefaultValue(false)]
            [XmlAttribute]
            public bool EnableTrackedPointAlerting { get; set; }

            [XmlAttribute]
            public string OnNewTrackedPackageAnnounced { get; set; }

            [XmlAttribute]
            public string DispatchTrackId { get; set; }

            [XmlAttribute]
            public string LinehaulIds { get; set; }

            [XmlAttribute]
            public string TransportIdsToPreserveInCache { get; set; }

            [DefaultValue(false)]
            [XmlAttribute]
            public bool ForceNewTransportNotificationWhileWorking { get; set; }

            [XmlAttribute]
            [DefaultValue(false)]
            public bool LoadAddressConstraints { get; set; }

            [XmlAttribute]
            public string OnTransportsChanged { get; set; }

            [XmlAttribute]
            public string OnNoTransportsChanged { get; set; }

            [DefaultValue(false)]
            [XmlAttribute]
            public bool DisableNotificationForTrackedTransports { get; set; }

            [XmlAttribute]
            public string OnNewTransport { get; set; }

            [DefaultValue(false)]
            [XmlAttribute]
            public bool ShowNewTransportNotification { get; set; }

            [XmlAttribute]
            public string OnNewTransportNotificationClick { get; set; }

            [XmlAttribute]
            public string TransportSubstatesTriggeringCommunicationProcess { get; set; }

            [XmlAttribute]
            public string TransportStateCodesTriggeringCommunicationProcess { get; set; }

            [XmlAttribute]
            public string DisableNotificationForSpecificServices { get; set; }

            [XmlAttribute]
            public string EnableNotificationOnlyForSpecificServices { get; set; }

            [XmlAttribute]
            [DefaultValue(false)]
            public bool ReadNewTransportUsingVocalSynthesis { get; set; }

            [DefaultValue(false)]
            [XmlAttribute]
            public bool LoadTransportHistory { get; set; }

            [DefaultValue(false)]
            [XmlAttribute]
            public bool IncludeDeliveredTransports { get; set; }

            [XmlAttribute]
            [DefaultValue(false)]
            public bool EnableTransportAlerting { get; set; }

            [XmlAttribute]
            [DefaultValue(false)]
            public bool LoadServiceDetail { get; set; }
            
            [XmlAttribute]
            [DefaultValue(false)]
            public bool LoadTransportAttachmentFiles { get; set; }

            [XmlAttribute]
            public string OnBeforeNewTransportNotification { get; set; }

            [DefaultValue(false)]
            [XmlAttribute]
            public bool LoadTransportOperator { get; set; }

            [DefaultValue(false)]
            [XmlAttribute]
            public bool LoadNotes { get; set; }
            
            [XmlAttribute]
            [DefaultValue(false)]
            public bool LoadAddressNotes{ get; set; }

            [XmlAttribute]
            [DefaultValue(false)]
            public bool LoadPickupDeposit{ get; set; }

            [XmlAttribute]
            [DefaultValue(false)]
            public bool LoadDeliveryDeposit { get; set; }

            [XmlAttribute]
            [DefaultValue(false)]
            public bool LoadLinehaul { get; set; }

            [DefaultValue(TypeOrdreDeTractionEnum.Aucun)]
            [XmlAttribute]
            public TypeOrdreDeTractionEnum LinehaulTransportType { get; set; }

            [DefaultValue(false)]
            [XmlAttribute]
            public bool AllowTransportDeallocationWhileWorking { get; set; }

            [XmlAttribute]
            public string OnTransportDeallocatedWhileWorking { get; set; }
            
            [XmlAttribute]
            public string AgencyCode { get; set; }
            
            [XmlAttribute]
            public string TransportStateCodes { get; set; }

            [XmlAttribute]
            [DefaultValue(false)]
            public bool DisableAgencyAndDriverRestriction { get; set; }
            
            [XmlAttribute]
            public string ServiceCodes { get; set; }

            [XmlAttribute]
            [DefaultValue(false)]
            public bool LoadDistributionMode { get; set; }

            [XmlAttribute]
            public string RoundIds { get; set; }

            [XmlAttribute]
            [DefaultValue(false)]
            public bool PreserveAllTransportsInCache { get; set; }

            [DefaultValue(false)]
            [XmlAttribute]
            public bool LoadAllFragments { get; set; }
            
            [DefaultValue(false)]
            [XmlAttribute]
            public bool LoadAssignedDriver { get; set; }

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
            
            [DefaultValue(false)]
            [XmlAttribute]
            public bool LoadCustomerBillingInfo { get; set; }

            [DefaultValue(false)]
            [XmlAttribute]
            public bool AllowSearchPatternInReceiptAndReferences { get; set; }

            /// <summary>
            /// Defaults to true, as set in the constructor. Change both places together.
            /// </summary>
            [DefaultValue(true)]
            [XmlAttribute]
            public bool LoadCustomParameters { get; set; }

            [DefaultValue(false)]
            [XmlAttribute]
            public bool LoadScheduledTransportDetail { get; set; }

            [DefaultValue(false)]
            [XmlAttribute]
            public bool LoadExternalAddressCodes { get; set; }

            /// <summary>
            /// Defaults to true, as set in the constructor. Change both places together.
            /// </summary>
            [DefaultValue(true)]
            [XmlAttribute]
            public bool LoadCustomer { get; set; }
            
            [DefaultValue(false)]
            [XmlAttribute]
            public bool UpdateCurrentContext { get; set; }

            [DefaultValue(false)]
            [XmlAttribute]
            public bool LoadPackagesHistory { get; set; }

            [DefaultValue(false)]
            [XmlAttribute]
            public bool BypassTransportCountLimit { get; set; }

            [DefaultValue(false)]
            [XmlAttribute]
            public bool EnableInstantMessagingAlerting { get; set; }

            [XmlAttribute]
            public string OnNewInstantMessages { get; set; }

            [XmlAttribute]
            [DefaultValue(false)]
            public bool ResetAlertingTicks { get; set; }

            #endregion

            /// <summary>
            /// Turns every expired mission timestamp into a Modified notification so that transport
            /// is downloaded again. A key already in the list is switched to Modified, even if it
            /// was Deleted. A missing key is added as a new entry. The response is changed in
            /// place.
            /// </summary>
            static void ClearTimedOutKeys(GetDriverNotificationsResponse responseData, DriverContext agent, DateTime currentTime)
            {
                if (agent.MissionTimestamps.IsCollectionNullOrEmpty())
                {
                    return;
                }

                // Creates an empty list when the server sent none, so expired keys can still be
                // added.
                if (responseData.NotifiedTransports == null)
                {
                    responseData.NotifiedTransports = new List<NotifiedEntityKey>();
                }

                // Iterates over a copy so the agent's dictionary can change without breaking the
                // loop.
                FlowDictionary<int, DateTime> timedOutEntitiesCopy = agent.MissionTimestamps.SafeCopy();

                foreach (var book in timedOutEntitiesCopy.Where(p => p.Value < currentTime).Select(x => x.Key))
                {
                    NotifiedEntityKey notifiedEntityKey = responseData.NotifiedTransports.Find(p => p.Key == book);
                    if (notifiedEntityKey != null)
                    {
                        notifiedEntityKey.Notification = NotificationType.Modified;
                    }
                    else
                    {
                        responseData.NotifiedTransports.Add(new NotifiedEntityKey()
                        {
                            Key = book,
                            Notification = NotificationType.Modified
                        });
                    }
                }
            }

            /// <summary>
            /// Drops expired timestamps once they have been turned into notifications. This keeps
            /// them from forcing a download again on the next pass.
            /// </summary>
            static void ClearTimedOutKeys(DriverContext agent, DateTime currentTime)
            {
                if (agent.MissionTimestamps.IsCollectionNullOrEmpty())
                {
                    return;
                }
                agent.MissionTimestamps.SafeRemoveAll(p => p.Value < currentTime);
            }

            IWorkflowResponse DownloadTransportsAsNeeded(GetDriverNotificationsResponse responseData, WorkflowContext context, DriverContext agent)
            {
                var currentTime = DateTime.UtcNow;

                // Captured before the expired keys are added. If the server list was empty and
                // only expired keys were added, the fallback download below handles those keys
                // alone.
                var notifiedTransportsWereEmpty = responseData.NotifiedTransports.IsCollectionNullOrEmpty();

                var wayPointsDownloaded = false;

                // Must run before the tick check so the expired keys take part in the download
                // lists.
                ClearTimedOutKeys(responseData, agent, currentTime);

                if (EnableTransportAlerting)
                {
                    // Downloads only when the server sent no tick or a tick that differs from the
                    // stored one. An unchanged tick means nothing new for transports.
                    if (responseData.NotifiedTransports != null
                        && (!responseData.LastNotificationTickForTransports.HasValue
                            || responseData.LastNotificationTickForTransports != agent.sessionState.TransportNotificationTick))
                    {
                        // A cached key that is absent from the notification list is treated as
                        // removed from the driver. Keys marked Modified or Deleted are downloaded
                        // again.
                        var downloadLists = new TransportIdSet()
                        {                              
                            CurrentNotifiedTransports = (from key in responseData.NotifiedTransports
                                                        where key.Notification == NotificationType.Modified
#if OTHER_VERSION
                                                        || key.Notification == NotificationType.Deleted
#endif
                                                        select key.Key).ToList(),
                            DownloadedTransports = (from key in agent.Cache.Ordres.GetKeyList()
                                                    where !responseData.NotifiedTransports.Exists(p => p.Key == key)
                                                    select key).ToList()
                        };

                        // With this engine option on, removed transports that are still cached
                        // reset the session snapshot instead of being purged. The action then
                        // returns success without downloading, and the ticks stay unchanged.
                        if (context.Engine.Options.DispatchMobile.ReinitialiserAlertingSiDesattribution 
                            && !downloadLists.DownloadedTransports.IsCollectionNullOrEmpty())
                        {
                            if (agent.sessionState.CurrentTransportTick.HasValue
                                && downloadLists.DownloadedTransports.Select(p => agent.Cache.Ordres.Get(p)).Any(p => p != null))
                            {
                                agent.ClearSessionSnapshot();
                                return new WorkflowResponse() { Succeeded = true };
                            }
                        }

                        // Order matters: the old notification tick moves to CurrentTransportTick
                        // before the new server tick replaces it.
                        var previousCurrentTransportTick = agent.sessionState.CurrentTransportTick;
                        var previousTransportNotificationTick = agent.sessionState.TransportNotificationTick;
                        agent.sessionState.CurrentTransportTick = agent.sessionState.TransportNotificationTick;
                        agent.sessionState.TransportNotificationTick = responseData.LastNotificationTickForTransports;

                        var res = DownloadTransportsAsNeeded(context, downloadLists, agent);
                        if (!res.Succeeded)
                        {
                            // Restores the previous ticks so the next pass downloads again.
                            agent.sessionState.CurrentTransportTick = previousCurrentTransportTick;
                            agent.sessionState.TransportNotificationTick = previousTransportNotificationTick;
                            return res;
                        }
                                        
                        wayPointsDownloaded = true;
                    }
                }

                // Fallback path for when the tick path did not run or downloaded nothing. It only
                // triggers when the server list was empty and expired keys alone filled it.
                if (!wayPointsDownloaded)
                {
                    if (notifiedTransportsWereEmpty && !responseData.NotifiedTransports.IsCollectionNullOrEmpty())
                    {
                        var downloadPointsRes = MobileDispatchHelpers.Download(context, new MobileDispatchHelpers.TransportFilter()
                        {
                            AutoWaitScreen = AutoWaitScreen,
                            IncludeHistoryData = LoadTransportHistory,
                            IncludeDeliveredTransports = IncludeDeliveredTransports,
                            TransportIds = CollectionExtensions.SafeConvertAll<NotifiedEntityKey, int>(responseData.NotifiedTransports, key => key.Key),
                            DownloadTransportDetail = LoadServiceDetail,
                            DownloadTransportAttachmentFiles = LoadTransportAttachmentFiles,
                            DownloadTransportOperator = LoadTransportOperator,
                            DownloadScheduledTransportDetail = LoadScheduledTransportDetail,
                            DownloadNotes = LoadNotes,
                            DownloadWayPointNotes = LoadAddressNotes,
                            DownloadWayPointConstraints = LoadAddressConstraints,
                            DownloadDistributionMode = LoadDistributionMode,
                            RoundIds = StringExtensions.SplitToInts(WorkflowEngine.ReplaceTagsInternal(context, RoundIds, DataSource), '¤', context),
                            DownloadAssignedDriver = LoadAssignedDriver,
                            DownloadParentFragmentWayPoints = LoadParentFragmentPackages,
                            DownloadAllFragments = LoadAllFragments,
                            DisableAgencyAndDriverRestriction = DisableAgencyAndDriverRestriction,
                            DownloadPackageHistory = LoadPackagesHistory,
                            DownloadLinehaul = LoadLinehaul
                        });
                        if (!downloadPointsRes.Succeeded)
                        {
                            return downloadPointsRes;
                        }

                        // Missions are post-processed before they reach the cache.
                        DownloadTransports.ProcessMissions(downloadPointsRes.Data.Transports);

                        foreach (Mission transport in downloadPointsRes.Data.Transports)
                        {
                            Mission cachedTransport = agent.Cache.Ordres.Get(transport.InternalMissionID);
                            // A transport is replaced outright when it is not cached or when the
                            // current frame is not working. During work the cached object is kept
                            // and only its attached files are merged.
                            if (cachedTransport == null || !context.GetCurrentFrame().IsChained)
                            {
                                agent.Cache.Ordres.Set(transport.InternalMissionID, transport);
                            }
                            else if (!transport.MissionFiles.IsCollectionNullOrEmpty())
                            {
                                if (cachedTransport.MissionFiles.IsCollectionNullOrEmpty())
                                {
                                    cachedTransport.MissionFiles = transport.MissionFiles;
                                }
                                else
                                {
                                    for (int i = 0; i < transport.MissionFiles.Count; i++)
                                    {
                                        MissionFile missionFile = transport.MissionFiles[i];
                                        // Files are matched by file name only.
                                        MissionFile existingFile = CollectionExtensions.SafeFirstOrDefault(cachedTransport.MissionFiles, p => p.Label == missionFile.Label);
                                        if (existingFile == null)
                                        {
                                            cachedTransport.MissionFiles.Add(missionFile);
                                        }
                                        else if (existingFile.Id < 0)
                                        {
                                            cachedTransport.MissionFiles.Remove(existingFile);
                                            cachedTransport.MissionFiles.Add(missionFile);
                                        }
                                    }
                                }
                            }
                        }

                        wayPointsDownloaded = true;
                    }
                }


                // Expired timestamps are removed only after they have been fed into this pass,
                // whatever path ran.
                ClearTimedOutKeys(agent, currentTime);

                if (wayPointsDownloaded)
                {
                    IWorkflowResponse callbackRes;
                    if (!OnTransportsChanged.IsNullOrWhiteSpace())
                    {
                        callbackRes = WorkflowEngine.Exec(OnTransportsChanged, context, DataSource);
                        // Stops here only when the callback asks for its response to go to the
                        // caller. Otherwise the action ends with success.
                        if (callbackRes.ReturnThisResponseToCaller)
                        {
                            return callbackRes;
                        }
                    }
                }
                else
                {
                    if (!OnNoTransportsChanged.IsNullOrWhiteSpace())
                    {
                        var callbackRes = WorkflowEngine.Exec(OnNoTransportsChanged, context, DataSource);
                        if (callbackRes.ReturnThisResponseToCaller)
                        {
                            return callbackRes;
                        }
                    }
                }

                return new WorkflowResponse() { Succeeded = true };
                
            }

            /// <summary>
            /// Downloads the notified transports, then publishes the merged cache through a
            /// DownloadTransports action that runs in the foreground.
            /// </summary>
            IWorkflowResponse DownloadTransportsAsNeeded(WorkflowContext context, TransportIdSet dispatchLists, DriverContext agent)
            {
                var downloadRes = DownloadNotifiedTransports(context, dispatchLists, agent);

                if (!downloadRes.Succeeded)
                {
                    return downloadRes;
                }

                var publishMissions = new DownloadTransports()
                {
                    LoadTrackedPoints = false,
                    OnlyUpdateTransportsInContext = UpdateCurrentContext
                };

                // Copies this action's attributes first. BackgroundJob is forced to false
                // afterwards so the copied value cannot override it.
                Instruction.CopyProcessActionAttributes(this, publishMissions, true);

                publishMissions.BackgroundJob = false;

                // Passes the transport load options from this action, which implements
                // ITransportLoadOptions.
                OrderStateLabels.CopyLoadOptions(this, publishMissions, context);

                return publishMissions.Execute(context, downloadRes.Data);
            }

            /// <summary>
            /// Returns the whole cache copy after removed transports are purged and downloaded ones
            /// are inserted. It does not return only the downloaded transports. With no notified
            /// ids, no request is made and only the purge runs.
            /// </summary>
            WorkflowResponse<List<Mission>> DownloadNotifiedTransports(WorkflowContext context, TransportIdSet downloadLists, DriverContext agent)
            {
                var downloadedTransports = new List<Mission>();
                if (!downloadLists.CurrentNotifiedTransports.IsCollectionNullOrEmpty())
                {
                    // Screen artifacts for notified transports are purged before the new versions
                    // are downloaded.
                    PurgeAllScreenArtifacts(downloadLists.CurrentNotifiedTransports, context);

                    var response = MobileDispatchHelpers.Download(context, new MobileDispatchHelpers.TransportFilter()
                    {
                        AutoWaitScreen = AutoWaitScreen,
                        IncludeHistoryData = LoadTransportHistory,
                        IncludeDeliveredTransports = IncludeDeliveredTransports,
                        TransportIds = downloadLists.CurrentNotifiedTransports,
                        DownloadTransportDetail = LoadServiceDetail,
                        DownloadTransportAttachmentFiles = LoadTransportAttachmentFiles,
                        DownloadTransportOperator = LoadTransportOperator,
                        DownloadScheduledTransportDetail = LoadScheduledTransportDetail,
                        DownloadNotes = LoadNotes,
                        DownloadWayPointNotes = LoadAddressNotes,
                        DownloadWayPointConstraints = LoadAddressConstraints,
                        DownloadDistributionMode = LoadDistributionMode,
                        RoundIds = StringExtensions.SplitToInts(WorkflowEngine.ReplaceTagsInternal(context, RoundIds, DataSource), '¤', context),
                        DownloadAssignedDriver = LoadAssignedDriver,
                        DownloadParentFragmentWayPoints = LoadParentFragmentPackages,
                        DownloadAllFragments = LoadAllFragments,
                        DisableAgencyAndDriverRestriction = DisableAgencyAndDriverRestriction,
                        DownloadPackageHistory = LoadPackagesHistory,
                        DownloadLinehaul = LoadLinehaul
                    });

                    if (!response.Succeeded)
                    {
                        return new WorkflowResponse<List<Mission>>((IWorkflowResponseData)response);
                    }

                    DownloadTransports.ProcessMissions(response.Data.Transports);
                    downloadedTransports = response.Data.Transports;

                    // A transport not flagged Modified or Deleted is logged as a server error. It
                    // is still kept and cached.
                    if (!response.Data.Transports.TrueForAll(p => p.Notification == NotificationType.Modified
#if OTHER_VERSION
                        || p.Notification == NotificationType.Deleted
#endif
                        ))
                    {
                        new WorkflowResponse<List<Mission>>(new InvalidOperationException(Resources.Resources.ServerError)).LogAsError(context);
                    }
                }

                // Copies again until the live cache count equals the copy's count. This guards
                // against an insert or removal that changes the count while the copy is taken.
                FlowDictionary<int, Mission> currentCache;
                do
                {
                    currentCache = agent.Cache.Ordres.SafeCopy();
                } while (agent.Cache.Ordres.SafeCount() != currentCache.SafeCount());
                

                // Purging runs before the downloaded transports are set, so a downloaded transport
                // is always present in the result even if its key was in the removed list.
                PurgeArtifacts(context, currentCache, downloadLists, agent);

                foreach (Mission transport in downloadedTransports)
                {
                    currentCache.Set(transport.InternalMissionID, transport);
                }

                return new WorkflowResponse<List<Mission>>()
                {
                    Succeeded = true,
                    Data = currentCache.GetValueList()
                };
            }

            /// <summary>
            /// Removes transports that are no longer notified from the cache copy and frees their
            /// files. It also frees files of any transport that is missing from the current
            /// notified list.
            /// </summary>
            static void PurgeArtifacts(WorkflowContext context, FlowDictionary<int, Mission> currentCache, TransportIdSet dispatchLists, DriverContext agent)
            {
                bool deallocationLogged = false;

                foreach (int key in dispatchLists.DownloadedTransports)
                {
                    // The diagnostic log is written at most once per call, and only when the
                    // engine option asks for deallocation notices.
                    if (context.Engine.Options.DispatchMobile.NotifierOrdreDesattribueParExploitation && !deallocationLogged)
                    {
                        var deletedTransports = dispatchLists.DownloadedTransports.Select(p => currentCache.Get(p)).Where(p => p != null).ToList();

                        if (deletedTransports.SafeListCount() > 0)
                        {
                            LoggingTools.LogWarn(string.Format(CultureInfo.InvariantCulture, "DELETED KEYS = {0}, {1}, {2} IN CACHE, IN NOTIFIED = {3}, IN DOWNLOADED = {4}, DATA UPDATED UTC = {5}, FULL DATA UPDATED UTC = {6}",
                                       CollectionExtensions.JoinValuesWithChar(deletedTransports.Select(p => p.InternalMissionID), ','),
                                       CollectionExtensions.JoinValuesWithChar(deletedTransports.Select(p => p.MissionNumber), ','),
                                       CollectionExtensions.JoinValuesWithChar(deletedTransports.Select(p => p.CustomerLabel), ','),
                                       agent.Cache.Ordres.SafeListCount(),
                                       dispatchLists.CurrentNotifiedTransports.Count,
                                       dispatchLists.DownloadedTransports.Count, agent.sessionState.CurrentTransportTick,
                                       agent.sessionState.TransportNotificationTick),
                               context);
                        }

                        var currentTicks = DateTime.UtcNow;

                        // The session ticks are compared with DateTime.UtcNow ticks. A stored tick
                        // later than now is logged as an error, but processing continues.
                        if (agent.sessionState.CurrentTransportTick > currentTicks.Ticks)
                        {
                            LoggingTools.LogError(string.Format(CultureInfo.InvariantCulture, "CurrentTransportTick>currentTicks {0} {1}", currentTicks, agent.sessionState.CurrentTransportTick), true, context);
                        }

                        if (agent.sessionState.TransportNotificationTick > currentTicks.Ticks)
                        {
                            LoggingTools.LogError(string.Format(CultureInfo.InvariantCulture, "TransportNotificationTick>currentTicks {0} {1} {2}", currentTicks, agent.sessionState.TransportNotificationTick, agent.sessionState.CurrentTransportTick), true, context);
                        }

                        deallocationLogged = true;
                    }

                    PurgeScreenArtifacts(context, key, agent);

                    currentCache.SafeRemove(key);
                }

                // The file cache is swept separately. Entries for transports outside the current
                // notified list are released even if they were never in the removed list.
                foreach (int invalidKey in agent.Cache.MissionFiles.GetKeyList())
                {
                    if (!dispatchLists.CurrentNotifiedTransports.Contains(invalidKey))
                    {
                        PurgeScreenArtifacts(context, invalidKey, agent);
                    }
                }
            }

            /// <summary>
            /// Hands every cached file and bordereau file of the transport to the screen as
            /// temporary files, then drops the dictionary entries. Does nothing when the key is
            /// absent.
            /// </summary>
            static void PurgeScreenArtifacts(WorkflowContext context, int transportKey, DriverContext agent)
            {
                string removedFile;
                if (agent.Cache.MissionFiles.SafeContainsKey(transportKey))
                {
                    foreach (var file in agent.Cache.MissionFiles.Get(transportKey))
                    {
                        removedFile = file;
                        context.Screen.AddTemporaryFile(removedFile);
                    }
                    agent.Cache.MissionFiles.SafeRemove(transportKey);
                }

                if (agent.BordereauxMission.SafeContainsKey(transportKey))
                {
                    foreach (var tr in agent.BordereauxMission.Get(transportKey))
                    {
                        context.Screen.AddTemporaryFile((tr.NomFichier));
                    }

                    agent.BordereauxMission.SafeRemove(transportKey);
                }
            }

            /// <summary>
            /// Runs only when tracked-point alerting is on and the caller reports a changed
            /// notification. The stored tick is advanced only after a successful download with a
            /// non-null list, so a failure is retried on the next pass.
            /// </summary>
            IWorkflowResponse DownloadTrackedPointsAsNeeded(GetDriverNotificationsResponse responseData, WorkflowContext context, bool notificationChanged, DriverContext agent)
            {
                if (EnableTrackedPointAlerting && notificationChanged)
                {
                    if (agent.sessionState.CurrentTrackedPointTick != responseData.LastNotificationTickForTrackedPoints)
                    {
                        if (responseData.NotifiedTrackedPoints != null)
                        {
                            var res = DownloadTrackedPoints(context, responseData.NotifiedTrackedPoints, agent);
                            if (!res.Succeeded)
                            {
                                return res;
                            }
                            agent.sessionState.CurrentTrackedPointTick = responseData.LastNotificationTickForTrackedPoints;
                        }
                    }
                }
                return new WorkflowResponse() { Succeeded = true };
            }

            WorkflowResponse<List<WayPoint>> GetTrackedPoints(WorkflowContext context, List<NotifiedEntityKey> notificationKeys, DriverContext agent)
            {
                // Key 0 is skipped, and only Modified points are requested from the server.
                var stopIds = notificationKeys.Where(p => p.Key != 0 && p.Notification == NotificationType.Modified).Select(p => p.Key).ToList();

                List<WayPoint> newWayPoints = new List<WayPoint>();

                // With no ids, no request is made and the cache is only pruned.
                if (!stopIds.IsCollectionNullOrEmpty())
                {
                    var responseTrackedPoints = MobileDispatchHelpers.Download(context, new MobileDispatchHelpers.LoadBalanceOptions()
                    {
                        AutoWaitScreen = AutoWaitScreen,
                        Ids = stopIds
                    });
                    if (!responseTrackedPoints.Succeeded)
                    {
                        return responseTrackedPoints;
                    }

                    newWayPoints = responseTrackedPoints.Data;
                }

                // Works on a copy of the cached points, keyed by WayPointId. When ids repeat, the
                // last point wins.
                var currentCache = new List<WayPoint>(agent.Cache.PointDePassages);

                var localCache = new FlowDictionary<int, WayPoint>();
                
                foreach (WayPoint point in currentCache)
                {
                    localCache.Set(point.WayPointId, point);
                }

                // Drops cached points whose id does not appear in the notification list at all. A
                // point listed with any notification, Deleted included, keeps its cached version
                // unless it was downloaded again.
                List<int> deletedKeys = localCache.Values.Select(p => p.WayPointId).Where(i => !notificationKeys.Exists(p => p.Key == i)).ToList();

                foreach (int key in deletedKeys)
                {
                    localCache.SafeRemove(key);
                }

                foreach (WayPoint m in newWayPoints)
                {
                    localCache.Set(m.WayPointId, m);
                }

                return new WorkflowResponse<List<WayPoint>>() { Succeeded = true, Data = localCache.GetValueList() };
            }

            IWorkflowResponse DownloadTrackedPoints(WorkflowContext context, List<NotifiedEntityKey> notificationKeys, DriverContext agent)
            {
                var downloadRes = GetTrackedPoints(context, notificationKeys, agent);

                if (!downloadRes.Succeeded)
                {
                    return downloadRes;
                }

                var publishPoints = new DownloadTrackedPoints()
                {
                    OnNewTrackedPackageAnnounced = OnNewTrackedPackageAnnounced,
                    LoadExternalAddressCodes = LoadExternalAddressCodes
                };

                // Attributes are copied before BackgroundJob is forced to false, for the same
                // reason as for transports.
                Instruction.CopyProcessActionAttributes(this, publishPoints, true);

                publishPoints.BackgroundJob = false;

                return publishPoints.Download(downloadRes.Data, null, context);
            }

            IWorkflowResponse DownloadInstantMessagingDialogsIfNeeded(GetDriverNotificationsResponse notificationData, WorkflowContext context)
            {
                // Skipped unless messaging alerting is on and the server reports new messages.
                if (!EnableInstantMessagingAlerting || !notificationData.HasNewMessages)
                {

                    return new WorkflowResponse() { Succeeded = true };
                }

                var downloadDialogs = new DownloadInstantMessagingDialogs()
                {
                    OnSuccess = OnNewInstantMessages
                };

                Instruction.CopyProcessActionAttributes(this, downloadDialogs, true);

                return TypeHolder.ExecuteAction(downloadDialogs, context, true);

            }

            /// <summary>
            /// Rejects a configuration that sets DoNotChangeLocalData, since this action rewrites
            /// local caches. It also rejects one that enables none of the three alerting kinds.
            /// </summary>
            internal override IWorkflowResponse Validate(WorkflowContext context)
            {
                if (DoNotChangeLocalData)
                {
                    return new WorkflowResponse()
                               {
                                   Succeeded = false,
                                   UserFriendlyErrorMessage = Resources.Resources.RostersMobileServiceConfigurationError
                               };
                }
                if (!EnableTransportAlerting
                    && !EnableTrackedPointAlerting
                    && !EnableInstantMessagingAlerting)
                {

                    return new WorkflowResponse()
                    {
                        Succeeded = false,
                        UserFriendlyErrorMessage = Resources.Resources.DispatchMobileNoServiceConfigured
                    };

                }
                return base.Validate(context);
            }

            #region Thread-Safe

            /// <summary>
            /// Kept out of JSON and XML so the lock state is never part of the saved configuration.
            /// </summary>
            [JsonIgnore]
            [XmlIgnore]
            int safetyCounter = 0;

            /// <summary>
            /// 0 means free and 1 means held. Only the caller that swaps 0 to 1 gets true, and
            /// others get false until Unlock runs.
            /// </summary>
            bool TryLock()
            {
                return Interlocked.CompareExchange(ref safetyCounter, 1, 0) == 0;
            }

            void Unlock()
            {
                Interlocked.Exchange(ref safetyCounter, 0);
            }

            #endregion

            /// <summary>
            /// CurrentNotifiedTransports holds ids to download again. DownloadedTransports holds
            /// cached ids the server no longer lists, which are to be purged.
            /// </summary>
            internal sealed class TransportIdSet
            {
                public List<int> CurrentNotifiedTransports { get; set; }

                public List<int> DownloadedTransports { get; set; }
            }

            internal override IWorkflowResponse RunCore(WorkflowContext context)
            {
                // One pass at a time: a pass that finds the previous one still running does nothing.
                if (!TryLock())
                {
                    return new WorkflowResponse { Succeeded = true };
                }

                try
                {
                    // Without a signed-in driver there is nothing to be notified of.
                    DriverContext agent = MobileDispatchHelpers.GetDriverContext(context);
                    if (agent == null || !agent.IsLogged)
                    {
                        return new WorkflowResponse { Succeeded = true };
                    }

                    if (ResetAlertingTicks)
                    {
                        agent.sessionState.TransportNotificationTick = null;
                        agent.sessionState.CurrentTransportTick = null;
                        agent.sessionState.CurrentTrackedPointTick = null;
                    }

                    // The server answers with what changed since the ticks the driver last saw.
                    GetDriverNotificationsRequest request = new GetDriverNotificationsRequest
                    {
                        CheckTransportsNotifications = EnableTransportAlerting,
                        CheckTrackedPointsNotifications = EnableTrackedPointAlerting,
                        CheckInstantMessagingNotifications = EnableInstantMessagingAlerting,
                        CheckDeliveredTransports = IncludeDeliveredTransports,
                        LastNotificationTickForTransports = agent.sessionState.TransportNotificationTick,
                        LastNotificationTickForTrackedPoints = agent.sessionState.CurrentTrackedPointTick
                    };
                    WorkflowResponse<GetDriverNotificationsResponse> response = MobileDispatchHelpers.SendRequest<GetDriverNotificationsResponse>(request, AutoWaitScreen, context);
                    if (!response.Succeeded)
                    {
                        return response;
                    }

                    IWorkflowResponse result = DownloadTransportsAsNeeded(response.Data, context, agent);
                    if (!result.Succeeded)
                    {
                        return result;
                    }

                    result = DownloadTrackedPointsAsNeeded(response.Data, context, !response.Data.NotifiedTrackedPoints.IsCollectionNullOrEmpty(), agent);
                    if (!result.Succeeded)
                    {
                        return result;
                    }

                    return DownloadInstantMessagingDialogsIfNeeded(response.Data, context);
                }
                finally
                {
                    Unlock();
                }
            }
    }
}
