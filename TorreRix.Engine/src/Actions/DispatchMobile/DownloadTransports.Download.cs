using System;
using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Enums.DispatchMobile;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchMobile;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    public partial class DownloadTransports
    {
        /// <summary>
        /// Downloads the transports the action's attributes select (GetTransports), merges them into
        /// the driver's cache (ApplyDownloadedTransports) and hands them to the iterator. Only a
        /// download that is not restricted to some transports may take transports out of the cache.
        /// </summary>
        private IWorkflowResponse RunDownload(WorkflowContext context, MobileDispatchHelpers.TransportFilter filter)
        {
            if (filter == null)
            {
                filter = new MobileDispatchHelpers.TransportFilter
                {
                    AutoWaitScreen = AutoWaitScreen,
                    IncludeHistoryData = LoadTransportHistory,
                    IncludeDeliveredTransports = IncludeDeliveredTransports,
                    TransportIds = StringExtensions.SplitIntegers(WorkflowEngine.ReplaceTagsInternal(context, TransportIds, base.DataSource), context),
                    RoundIds = StringExtensions.SplitIntegers(WorkflowEngine.ReplaceTagsInternal(context, RoundIds, base.DataSource), context),
                    DownloadTransportDetail = LoadServiceDetail,
                    DownloadTransportAttachmentFiles = LoadTransportAttachmentFiles,
                    DownloadTransportOperator = LoadTransportOperator,
                    DownloadScheduledTransportDetail = LoadScheduledTransportDetail,
                    DownloadNotes = LoadNotes,
                    DownloadWayPointNotes = LoadAddressNotes,
                    DownloadWayPointConstraints = LoadAddressConstraints,
                    DownloadDistributionMode = LoadDistributionMode,
                    DownloadAssignedDriver = LoadAssignedDriver,
                    DownloadParentFragmentWayPoints = LoadParentFragmentPackages,
                    DownloadAllFragments = LoadAllFragments,
                    DisableAgencyAndDriverRestriction = DisableAgencyAndDriverRestriction,
                    DownloadPackageHistory = LoadPackagesHistory,
                    DownloadLinehaul = LoadLinehaul
                };

                // Updating the transports of the context searches what the context holds (its decoded
                // barcode or its transports); a Barcode attribute searches that barcode.
                if (OnlyUpdateTransportsInContext || OnlyUpdateLastTransportEntity)
                {
                    IWorkflowResponse filled = FillFilterFromContext(context, filter);
                    if (!filled.Succeeded)
                    {
                        return filled;
                    }
                }
                else if (!Barcode.IsNullOrWhiteSpace())
                {
                    filter.SetFilter(WorkflowEngine.ReplaceTagsInternal(context, Barcode, base.DataSource));
                }
            }

            GetTransportsRequest request = this.BuildRequest(filter, context);
            WorkflowResponse<GetTransportsResponse> response = MobileDispatchHelpers.SendRequest<GetTransportsResponse>(request, AutoWaitScreen, context);
            if (!response.Succeeded)
            {
                return response;
            }

            return this.Publish(context, response.Data?.Transports ?? new List<Mission>(), response.Data?.Pagination);
        }

        /// <summary>
        /// Publishes transports another action downloaded (Alerting) as this action's own download.
        /// </summary>
        internal IWorkflowResponse Execute(WorkflowContext context, List<Mission> downloaded)
        {
            return this.Publish(context, downloaded ?? new List<Mission>(), null);
        }

        private IWorkflowResponse Publish(WorkflowContext context, List<Mission> downloaded, PaginationResult pagination)
        {
            ProcessMissions(downloaded);
            DriverContext driver = MobileDispatchHelpers.GetDriverContext(context);
            List<Mission> cached = driver.Cache.Ordres.GetValueList().ToList();
            if (!this.IsUnrestricted())
            {
                cached = cached.Where(m => downloaded.Any(d => d.InternalMissionID == m.InternalMissionID)).ToList();
            }

            IWorkflowResponse applied = this.ApplyDownloadedTransports(downloaded, cached, pagination, false, context);
            if (!applied.Succeeded)
            {
                return applied;
            }

            return ViewModelFactories.OnDownloadSucceeded<Mission, OrderViewModel>(this, downloaded, context);
        }

        /// <summary>
        /// The request of the filter, with every other selection attribute of the action (tags
        /// replaced; lists are separated by ¤).
        /// </summary>
        private GetTransportsRequest BuildRequest(MobileDispatchHelpers.TransportFilter filter, WorkflowContext context)
        {
            GetTransportsRequest request = filter.ToRequest();
            Func<string, string> tags = value => WorkflowEngine.ReplaceTagsInternal(context, value, base.DataSource);
            Func<string, List<string>> list = value => tags(value).SplitStrings('¤', true, true);
            request.MissionsIds = StringExtensions.SplitIntegers(tags(MissionIds), context);
            request.AirWaybillNumber = tags(LtaNumbers);
            request.PickupAddressIds = StringExtensions.SplitIntegers(tags(PickupAddressIds), context);
            request.DeliveryAddressIds = StringExtensions.SplitIntegers(tags(DeliveryAddressIds), context);
            request.Reference1 = tags(Reference1);
            request.Reference2 = tags(Reference2);
            request.Reference3 = tags(Reference3);
            request.Receipt = tags(Receipt);
            request.AgencyCode = tags(AgencyCode);
            request.PackageCode = tags(PackagesCodes);
            request.PackageReference1 = tags(PackageReference1);
            request.PackageReference2 = tags(PackageReference2);
            request.PackageReference3 = tags(PackageReference3);
            request.PackageReference4 = tags(PackageReference4);
            request.PackageReference5 = tags(PackageReference5);
            request.PackageReference6 = tags(PackageReference6);
            request.PackageReference7 = tags(PackageReference7);
            request.PackageReference8 = tags(PackageReference8);
            request.OrderStates = list(TransportStateCodes).Select(code => ParsingTools.TryParseEnum(code, out OrderStateEnum state) ? (OrderStateEnum?)state : null)
                .Where(state => state.HasValue).Select(state => state.Value).ToList();
            request.ServiceCode = tags(ServiceCodes);
            request.LinehaulIds = StringExtensions.SplitIntegers(tags(LinehaulIds), context);
            request.TrackIds = list(DispatchTrackId);
            request.CurrentSubstateCodes = list(CurrentSubstateCodes);
            request.HasRendezVous = tags(HasRendezVous).IsNullOrWhiteSpace() ? (bool?)null : (bool)FlowBoolean.FromString(tags(HasRendezVous));
            request.CustomerTags = list(CustomerTags);
            request.CustomerCodes = list(CustomerCodes);
            request.CustomerFamilyCodes = list(CustomerFamilyCodes);
            request.DriverTeamCodes = list(DriverTeamCodes);
            request.TransportDockState = ParsingTools.TryParseEnum(tags(TransportDockState), out TransportDockStateEnum dockState) ? dockState : (TransportDockStateEnum?)null;
            request.AllowSearchPatternInReceiptAndReferences = AllowSearchPatternInReceiptAndReferences;
            request.BypassTransportCountLimit = BypassTransportCountLimit;
            request.LoadTransportOriginAddresses = LoadExternalAddressCodes;
            if (LinehaulTransportType != TypeOrdreDeTractionEnum.Aucun)
            {
                request.LinehaulType = (GetTransportsLinehaulType)(int)LinehaulTransportType;
            }

            int? months = StringExtensions.ToNullableInt32(tags(SearchOverNMonths), context);
            DateTime? from = tags(FromDateUtc).ToDateTime(context);
            DateTime? to = tags(ToDateUtc).ToDateTime(context);
            if (months.HasValue || from.HasValue || to.HasValue)
            {
                request.TransportDateFilter = new TransportDateFilter
                {
                    OrdersVisibilityInMonths = (uint)months.GetValueOrDefault(),
                    OrdersVisibilityReferenceDate = (OrdersVisibilityReferenceDate)(int)TransportVisibilityReferenceDate,
                    FromDateUtc = from,
                    ToDateUtc = to
                };
            }

            int? page = StringExtensions.ToNullableInt32(tags(PageIndex), context);
            int? rows = StringExtensions.ToNullableInt32(tags(MaxResultsPerPage), context);
            if (page.HasValue || rows.HasValue)
            {
                request.Pagination = new Pagination { PageNumber = page.GetValueOrDefault(), RowsNumber = rows ?? MobileDispatchHelpers.RESULTS_PAGE_LIMIT };
            }

            return request;
        }

        /// <summary>
        /// What a download needs besides the transports: the external codes of their addresses and
        /// the deposit balances of their addresses, when asked.
        /// </summary>
        private IWorkflowResponse PrepareMissions(List<Mission> missions, WorkflowContext context)
        {
            if (missions.Count == 0)
            {
                return new WorkflowResponse { Succeeded = true };
            }

            if (LoadExternalAddressCodes)
            {
                IWorkflowResponse codes = new DownloadTransportsExternalAddressesCodes { Missions = missions, AutoWaitScreen = AutoWaitScreen, IsInternalAction = true }.Do(context);
                if (!codes.Succeeded)
                {
                    return codes;
                }
            }

            if (LoadPickupDeposit || LoadDeliveryDeposit)
            {
                return this.LoadDeposits(missions, false, context);
            }

            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// Announces the new transports that pass the notification rules: read aloud, the
        /// notification sound, then OnNewTransport on their view models. While the driver works,
        /// only ForceNewTransportNotificationWhileWorking lets them through.
        /// </summary>
        private IWorkflowResponse NotifyNewTransports(List<Mission> newMissions, WorkflowContext context)
        {
            if (newMissions.IsCollectionNullOrEmpty() || (context.GetCurrentFrame().IsChained && !ForceNewTransportNotificationWhileWorking))
            {
                return new WorkflowResponse { Succeeded = true };
            }

            List<Mission> missions = this.FilterTransportsToNotify(context, newMissions);
            if (missions.Count == 0)
            {
                return new WorkflowResponse { Succeeded = true };
            }

            if (ReadNewTransportUsingVocalSynthesis)
            {
                ReadMissionsAloud(missions, context);
            }

            if (ShowNewTransportNotification)
            {
                WorkflowEngine.PlatformSpecific.PlayNotificationSound(context);
            }

            if (OnNewTransport.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse { Succeeded = true };
            }

            return WorkflowEngine.Exec(OnNewTransport, context, ViewModelBase.ToViewModels<Mission, OrderViewModel>(missions, base.DataSource, context));
        }

        /// <summary>
        /// The downloaded transports replace their cached copies (keyed by internal id).
        /// </summary>
        private static void UpdateMissionsInCache(List<Mission> missions, WorkflowContext context)
        {
            DriverContext driver = MobileDispatchHelpers.GetDriverContext(context);
            foreach (Mission mission in missions)
            {
                driver.Cache.Ordres.Set(mission.InternalMissionID, mission);
            }
        }

        /// <summary>
        /// Withdrawn transports leave the cache; one that came back in the same download stays.
        /// </summary>
        private static void RemoveMissionsFromCache(List<Mission> removedMissions, List<Mission> downloadedMissions, WorkflowContext context)
        {
            DriverContext driver = MobileDispatchHelpers.GetDriverContext(context);
            foreach (Mission mission in removedMissions)
            {
                if (!downloadedMissions.Any(d => d.InternalMissionID == mission.InternalMissionID))
                {
                    driver.Cache.Ordres.SafeRemove(mission.InternalMissionID);
                }
            }
        }

        /// <summary>
        /// Files attached on the device and not sent yet (negative id) stay on the downloaded copy.
        /// </summary>
        private static void MergeLocalMissionData(List<Mission> downloadedMissions, WorkflowContext context)
        {
            DriverContext driver = MobileDispatchHelpers.GetDriverContext(context);
            foreach (Mission mission in downloadedMissions)
            {
                Mission cached = driver.Cache.Ordres.Get(mission.InternalMissionID);
                if (cached == null || cached.MissionFiles.IsCollectionNullOrEmpty())
                {
                    continue;
                }

                if (mission.MissionFiles == null)
                {
                    mission.MissionFiles = new List<MissionFile>();
                }

                mission.MissionFiles.AddRange(cached.MissionFiles.Where(file => file.Id < 0 && !mission.MissionFiles.Any(f => f.Id == file.Id)));
            }
        }

        private sealed partial class DelegateCache
        {
            /// <summary>
            /// A downloaded transport's history is kept in the order it happened.
            /// </summary>
            internal void ProcessMission(Mission mission)
            {
                if (mission.HistoryLines != null)
                {
                    mission.HistoryLines = mission.HistoryLines.OrderBy(line => line.ActionUtcDate).ToList();
                }
            }

            internal int GetMissionId(Mission mission) => mission.InternalMissionID;

            internal int ToMissionId(Mission mission) => mission.InternalMissionID;

            internal bool IsValidId(int id) => id > 0;

            internal bool IsTracked(Mission mission) => !mission.TrackId.IsNullOrWhiteSpace();

            /// <summary>
            /// A package scanned on the device and not known to the server yet (no id).
            /// </summary>
            internal bool IsFilteredPackage(Package package) => package.Id <= 0;
        }

        private sealed partial class HistoryMissionState
        {
            internal bool Matches(Mission cached) => cached.InternalMissionID == Mission.InternalMissionID;
        }

        private sealed partial class PackageMissionState
        {
            internal bool Matches(Mission cached) => cached.InternalMissionID == Mission.InternalMissionID;
        }

        private sealed partial class MissionPackageState
        {
            /// <summary>
            /// A downloaded package takes the state the device gave its cached copy (same barcode).
            /// </summary>
            internal void CopyPackageState(Package package)
            {
                Package cached = Mission.Packages.FirstOrDefault(p => p.BarCode == package.BarCode);
                if (cached != null && !cached.State.IsNullOrWhiteSpace())
                {
                    package.State = cached.State;
                }
            }
        }

        private sealed partial class PackageSelector
        {
            internal bool IsDifferentPackage(Package other) => other.BarCode != Package.BarCode;
        }

        private sealed partial class CustomParameterUpdater
        {
            /// <summary>
            /// A value the device set on a parameter of the transport wins over the downloaded one.
            /// </summary>
            internal void Apply(CustomOrderParameterCache cached)
            {
                CustomOrderParameter parameter = Parameters.FirstOrDefault(p => p.ParameterId == cached.ParameterId && p.InternalOrderId == cached.InternalOrderId);
                if (parameter != null)
                {
                    parameter.Value = cached.Value;
                }
            }
        }

        private sealed partial class PreservedTransportFilter
        {
            /// <summary>
            /// A cached transport leaves when the download no longer holds it and it is not preserved.
            /// </summary>
            internal bool IsRemovable(Mission cached)
            {
                return !Missions.Any(m => m.InternalMissionID == cached.InternalMissionID)
                       && (PreservedIds == null || !PreservedIds.Contains(cached.InternalMissionID));
            }
        }

        private sealed partial class ExcludedMissionFilter
        {
            internal bool IsNotExcluded(Mission downloaded) => !Missions.Any(m => m.InternalMissionID == downloaded.InternalMissionID);
        }

        private sealed partial class DepositContext
        {
            internal bool IsAlreadyLoaded(int addressId)
            {
                DriverContext driver = MobileDispatchHelpers.GetDriverContext(Context);
                return driver.Cache.SynthesesConsignes != null && driver.Cache.SynthesesConsignes.Any(balance => balance.RequestedAddressId == addressId);
            }
        }
    }
}
