using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.API;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ExtensionMethods;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels;

/// <summary>
/// The DispatchMobile calls of the driver's actions: one request DTO of API/ sent as JSON to the
/// route its name gives (DispatchApiRoutes), through IPlatformSpecific.SendRequest.
/// </summary>
internal static partial class MobileDispatchHelpers
{
    /// <summary>
    /// The signed-in driver's session (credential, token and cache), or null before sign-in.
    /// </summary>
    internal static DriverContext GetDriverContext(WorkflowContext context)
    {
        return context.Engine.GetLocalizationService().GetCurrentApiServer(RequestApiDestinationEnum.DispatchMobile) as DriverContext;
    }

    /// <summary>
    /// Sends a request whose answer carries no data the caller keeps.
    /// </summary>
    internal static WorkflowResponse SendRequest(IRequestTypeBase request, bool autoWaitScreen, WorkflowContext context)
    {
        return request is RequestType ? SendRequest<ResponseType>(request, autoWaitScreen, context) : SendRequest<ResponseTypeBase>(request, autoWaitScreen, context);
    }

    /// <summary>
    /// A bare RequestType (credential only) takes its route from the response DTO, any other request
    /// from its own name. A network failure, an HTTP error or a refusal in the answer's Status fails
    /// the response with the server's message.
    /// </summary>
    internal static WorkflowResponse<TResponse> SendRequest<TResponse>(IRequestTypeBase request, bool autoWaitScreen, WorkflowContext context)
        where TResponse : class
    {
        DriverContext driver = GetDriverContext(context);
        if (request.Credential == null && driver != null)
        {
            request.Credential = driver.ApiCredential;
        }

        Type routeType = request.GetType() == typeof(RequestType) ? typeof(TResponse) : request.GetType();
        WorkflowResponse<TResponse> sent = DispatchApiRoutes.Send<TResponse>(RequestApiDestinationEnum.DispatchMobile, request, routeType, autoWaitScreen, context);
        if (!sent.Succeeded)
        {
            return sent;
        }

        TResponse data = sent.Data;
        ResponseTypeBase status = data as ResponseTypeBase;
        if (status != null && status.Status != ResponseStatusCode.Ok && status.Status != ResponseStatusCode.OkWithWarnings)
        {
            return new WorkflowResponse<TResponse>
            {
                Succeeded = false,
                IsServerError = true,
                IsBadCredentialError = status.Status == ResponseStatusCode.UnauthorizedAccessToMobileModule || status.Status == ResponseStatusCode.SessionExpired,
                UserFriendlyErrorMessage = status.Message,
                Data = data,
                ApiRequest = sent.ApiRequest,
                ApiResponse = sent.ApiResponse
            };
        }

        ResponseType answer = data as ResponseType;
        if (answer != null && answer.Status != HttpStatusCode.OK)
        {
            return new WorkflowResponse<TResponse>
            {
                Succeeded = false,
                IsServerError = true,
                IsBadCredentialError = answer.Status == HttpStatusCode.Unauthorized,
                UserFriendlyErrorMessage = answer.UserFriendlyMessage,
                Data = data,
                ApiRequest = sent.ApiRequest,
                ApiResponse = sent.ApiResponse
            };
        }

        return sent;
    }

    /// <summary>
    /// Downloads one list of the driver's reference data and keeps it in the driver's cache
    /// (MobileCache), where the controls and view models read it.
    /// </summary>
    internal static IWorkflowResponse DownloadToCache<TResponse>(IRequestTypeBase request, bool autoWaitScreen, WorkflowContext context, Action<MobileCache, TResponse> store)
        where TResponse : class
    {
        DriverContext driver = GetDriverContext(context);
        if (driver == null)
        {
            return new WorkflowResponse { Succeeded = false, IsBadCredentialError = true, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("NoDriverSignedIn", context) };
        }

        WorkflowResponse<TResponse> response = SendRequest<TResponse>(request, autoWaitScreen, context);
        if (!response.Succeeded)
        {
            return response;
        }

        if (response.Data != null)
        {
            store(driver.Cache, response.Data);
        }

        return new WorkflowResponse { Succeeded = true };
    }

    /// <summary>
    /// Writes the order the server computed on the pickup or delivery point of each cached transport.
    /// </summary>
    internal static void ApplyWaypointsOrder(List<OrganizedWaypointsIndexes> waypoints, WorkflowContext context)
    {
        DriverContext driver = GetDriverContext(context);
        if (driver == null || waypoints == null)
        {
            return;
        }

        foreach (OrganizedWaypointsIndexes waypoint in waypoints)
        {
            Mission mission = driver.Cache.Ordres.Get(waypoint.InternalId);
            Point point = mission == null ? null : waypoint.IsPickup ? mission.PickedUpPoint : mission.DeliveryPoint;
            if (point != null)
            {
                point.Index = waypoint.Index;
            }
        }
    }

    /// <summary>
    /// What a transport download asks the server for; set by DownloadTransports and Alerting.
    /// </summary>
    internal sealed partial class TransportFilter
    {
        internal bool AutoWaitScreen { get; set; }

        internal bool IncludeHistoryData { get; set; }

        internal bool IncludeDeliveredTransports { get; set; }

        internal List<int> TransportIds { get; set; }

        internal List<int> RoundIds { get; set; }

        internal bool DownloadTransportDetail { get; set; }

        internal bool DownloadTransportAttachmentFiles { get; set; }

        internal bool DownloadTransportOperator { get; set; }

        internal bool DownloadScheduledTransportDetail { get; set; }

        internal bool DownloadNotes { get; set; }

        internal bool DownloadWayPointNotes { get; set; }

        internal bool DownloadWayPointConstraints { get; set; }

        internal bool DownloadDistributionMode { get; set; }

        internal bool DownloadAssignedDriver { get; set; }

        internal bool DownloadParentFragmentWayPoints { get; set; }

        internal bool DownloadAllFragments { get; set; }

        internal bool DisableAgencyAndDriverRestriction { get; set; }

        internal bool DownloadPackageHistory { get; set; }

        internal bool DownloadLinehaul { get; set; }

        /// <summary>
        /// A barcode read (with its configuration) searches the transports it designates.
        /// </summary>
        internal string Barcode { get; set; }

        internal int BarcodeConfigurationId { get; set; }

        internal void SetFilter(List<int> transportIds)
        {
            TransportIds = transportIds;
        }

        internal void SetFilter(string barcode)
        {
            Barcode = barcode;
        }

        internal void SetBarcodeConfigurationId(int id)
        {
            BarcodeConfigurationId = id;
        }

        private void SetOption(bool value)
        {
            flag1 = value;
        }

        private void SetOption(int value)
        {
            count2 = value;
        }

        private void SetDefault(int value)
        {
            count1 = value;
        }

        private void SetDefault(uint value)
        {
            limit1 = value;
        }

        private void SetLimit(uint value)
        {
            limit2 = value;
        }

        private void SetDefault(GetTransportsLinehaulType value)
        {
            linehaulType = value;
        }

        /// <summary>
        /// The request the filter stands for.
        /// </summary>
        internal GetTransportsRequest ToRequest()
        {
            return new GetTransportsRequest
            {
                TransportsIds = TransportIds,
                Barcode = Barcode,
                BarcodeConfigurationId = BarcodeConfigurationId,
                RoundIds = RoundIds,
                LoadTransportHistory = IncludeHistoryData,
                LoadDeliveredTransports = IncludeDeliveredTransports,
                LoadServiceDetails = DownloadTransportDetail,
                LoadTransportFiles = DownloadTransportAttachmentFiles,
                LoadPersonInCharge = DownloadTransportOperator,
                LoadScheduledTransports = DownloadScheduledTransportDetail,
                LoadNotes = DownloadNotes,
                LoadAddressNotes = DownloadWayPointNotes,
                LoadAddressConstraints = DownloadWayPointConstraints,
                LoadDistributionMode = DownloadDistributionMode,
                LoadMissionDriver = DownloadAssignedDriver,
                LoadParentFragmentPackages = DownloadParentFragmentWayPoints,
                LoadRelatedChildrenFragments = DownloadAllFragments,
                BypassAgencyAndDriverRestrictions = DisableAgencyAndDriverRestriction,
                LoadPackagesHistory = DownloadPackageHistory,
                LoadLinehaul = DownloadLinehaul,
                LinehaulType = linehaulType
            };
        }
    }

    /// <summary>
    /// The tracked points (stops) a download asks for by id.
    /// </summary>
    internal sealed partial class LoadBalanceOptions
    {
        internal bool AutoWaitScreen { get; set; }

        internal List<int> Ids { get; set; }

        private void SetDefault(int value)
        {
            count = value;
        }

        private void SetDefault(uint value)
        {
            limit = value;
        }
    }

    /// <summary>
    /// Downloads the transports the filter asks for (GetTransports).
    /// </summary>
    internal static WorkflowResponse<GetTransportsResponse> Download(WorkflowContext context, TransportFilter filter)
    {
        WorkflowResponse<GetTransportsResponse> response = SendRequest<GetTransportsResponse>(filter.ToRequest(), filter.AutoWaitScreen, context);
        if (response.Succeeded && response.Data != null && response.Data.Transports == null)
        {
            response.Data.Transports = new List<Mission>();
        }

        return response;
    }

    /// <summary>
    /// Downloads the tracked points of the given ids (GetTrackedPoints).
    /// </summary>
    internal static WorkflowResponse<List<WayPoint>> Download(WorkflowContext context, LoadBalanceOptions options)
    {
        WorkflowResponse<GetTrackedPointsResponse> response = SendRequest<GetTrackedPointsResponse>(new GetTrackedPointsRequest { TrackedPointIds = options.Ids }, options.AutoWaitScreen, context);
        if (!response.Succeeded)
        {
            return new WorkflowResponse<List<WayPoint>>(response);
        }

        return new WorkflowResponse<List<WayPoint>> { Succeeded = true, Data = response.Data?.TrackedPoints ?? new List<WayPoint>() };
    }

    /// <summary>
    /// Downloads the external codes of the given addresses (GetExternalAddressCode) into the driver's
    /// cache, both ways: address id to codes and code to address id.
    /// </summary>
    internal static IWorkflowResponse DownloadAddresses(WorkflowContext context, List<AdresseIdAndCodeAssociation> associations, bool autoWaitScreen)
    {
        return DownloadToCache<GetExternalAddressCodeResponseType>(new RequestGetExternalAddressCode { Association = associations }, autoWaitScreen, context, (cache, data) =>
        {
            foreach (AdresseIdAndCodeAssociation association in data.Association ?? new List<AdresseIdAndCodeAssociation>())
            {
                if (!association.Id.HasValue)
                {
                    continue;
                }

                string id = association.Id.Value.ToString(CultureInfo.InvariantCulture);
                cache.CorrespondancesIdAdresseCodeExterne.Set(id, association.ExternalCodes ?? new List<string>());
                foreach (string code in association.ExternalCodes ?? new List<string>())
                {
                    cache.CorrespondancesCodeExterneIdAdresse.Set(code, association.Id.Value);
                }
            }
        });
    }

    /// <summary>
    /// Signs the driver in on DispatchMobile (Authentication) with the session's credential; the
    /// answer's driver becomes the driver of the session's cache.
    /// </summary>
    internal static WorkflowResponse<AuthenticationViewModel> AuthenticateAndFillCacheByDriver(DriverAuthenticationOptions options, bool autoWaitScreen, WorkflowContext context)
    {
        DriverContext driver = GetDriverContext(context);
        AuthenticationRequest request = new AuthenticationRequest
        {
            LoadProfilePicture = options.LoadDriverPicture,
            LoadAgencyOrSubcontractorIdAddress = options.LoadAgencyOrSubcontractorIdAddress,
            LoadAgencyOrSubcontractorAddress = options.LoadAgencyOrSubcontractorAddress,
            ClientTime = new MachineTime { UtcDate = DateTime.UtcNow }
        };
        request.Credential = driver.ApiCredential;
        request.Credential.Lang = options.Language ?? request.Credential.Lang;
        WorkflowResponse<AuthenticationResponse> response = SendRequest<AuthenticationResponse>(request, autoWaitScreen, context);
        if (!response.Succeeded)
        {
            return new WorkflowResponse<AuthenticationViewModel>(response);
        }

        if (response.Data?.User == null)
        {
            return new WorkflowResponse<AuthenticationViewModel> { Succeeded = false, IsBadCredentialError = true, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("BadCredentials", context) };
        }

        driver.DriverAuthenticationOptions = options;
        driver.Cache.Conducteur = response.Data.User;
        return new WorkflowResponse<AuthenticationViewModel> { Succeeded = true, Data = new AuthenticationViewModel(response.Data, context) };
    }

    /// <summary>
    /// Signs the driver in without the server: the driver saved on the device under the same login
    /// must have the same password; its saved cache becomes the session's.
    /// </summary>
    internal static WorkflowResponse<AuthenticationViewModel> AuthenticateAndFillCacheByDriverOffLine(DriverAuthenticationOptions options, bool autoWaitScreen, WorkflowContext context)
    {
        DriverContext driver = GetDriverContext(context);
        Credential credential = driver.ApiCredential;
        IWorkflowResponse<DriverContext> saved = WorkflowEngine.DataBase.LoadDriverContext(new User { Login = credential.Login, InternalDriverId = credential.DriverId }, context);
        User user = saved.Succeeded && saved.Data != null && saved.Data.Cache != null ? saved.Data.Cache.Conducteur : null;
        if (user == null || user.Password != credential.Password)
        {
            return new WorkflowResponse<AuthenticationViewModel> { Succeeded = false, IsBadCredentialError = true, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("BadCredentials", context) };
        }

        driver.Cache = saved.Data.Cache;
        driver.DriverAuthenticationOptions = options;
        return new WorkflowResponse<AuthenticationViewModel> { Succeeded = true, Data = new AuthenticationViewModel { User = user } };
    }

    /// <summary>
    /// Declares the start or the end of a working-time event now, at the device's last position
    /// (SetWorkingTimesDeclaration); the answer carries the declaration the server recorded.
    /// </summary>
    internal static WorkflowResponse<SetWorkingTimesDeclarationResponseType> MarshalSetWorkingTimesDeclarationWebCall(bool autoWaitScreen, TimeManagementType type, bool isEnd, WorkflowContext context)
    {
        TorreRix.Engine.Controllers.GlobalPositioningSystemController.Position position = WorkflowManager.GetGpsController(context)?.GetLastPosition();
        RequestSetWorkingTimesDeclaration request = new RequestSetWorkingTimesDeclaration
        {
            Declaration = new Declaration
            {
                EventType = type.InService ? DeclarationType.Work : DeclarationType.Break,
                EventIsCompleted = isEnd,
                EventUtcDate = DateTime.UtcNow,
                Latitude = position == null ? (double?)null : (double)position.Latitude,
                Longitude = position == null ? (double?)null : (double)position.Longitude,
                DeclarationLabel = type.Label,
                CodeTdsType = type.CodeStart
            }
        };
        WorkflowResponse<SetWorkingTimesDeclarationResponseType> response = SendRequest<SetWorkingTimesDeclarationResponseType>(request, autoWaitScreen, context);
        if (response.Succeeded && response.Data != null && response.Data.Declaration == null)
        {
            response.Data.Declaration = request.Declaration;
        }

        return response;
    }

    /// <summary>
    /// Creates a round of the given transports (CreateRound).
    /// </summary>
    internal static WorkflowResponse<CreateRoundResponse> MarshalWebCallWithCreateRoundRequestClass(CreateRoundRequest request, bool autoWaitScreen, WorkflowContext context)
    {
        return SendRequest<CreateRoundResponse>(request, autoWaitScreen, context);
    }

    /// <summary>
    /// Puts the transports into (state true) or out of the approach computation (SetApproachComputationState).
    /// </summary>
    internal static IWorkflowResponse SetComputationApproxState(List<int> transportIds, bool state, bool autoWaitScreen, WorkflowContext context)
    {
        return SendRequest(new SetApproachComputationStateRequest { TransportIds = transportIds, State = state }, autoWaitScreen, context);
    }

    /// <summary>
    /// Links the driver to a vehicle (by code or registration) or gives it back (SetVehicle).
    /// </summary>
    internal static WorkflowResponse<SetVehicleResponse> SetVehicle(bool autoWaitScreen, string vehicleCode, string registration, bool returnVehicle, int? mileage, WorkflowContext context)
    {
        return SendRequest<SetVehicleResponse>(new RequestSetVehicle { VehicleCode = vehicleCode, Immatriculation = registration, ReturnVehicle = returnVehicle, Mileage = mileage }, autoWaitScreen, context);
    }

    /// <summary>
    /// The addresses of a circuit (GetCircuitAddresses).
    /// </summary>
    internal static WorkflowResponse<List<CircuitAddress>> GetCircuitAddressSet(WorkflowContext context, string circuitAddressCode, string agencyCode, bool loadAddressConstraints, bool autoWaitScreen)
    {
        WorkflowResponse<GetCircuitAddressesResponse> response = SendRequest<GetCircuitAddressesResponse>(
            new GetCircuitAddressesRequest { CircuitAddressesSetCode = circuitAddressCode, AgencyCode = agencyCode, LoadAddressConstraints = loadAddressConstraints }, autoWaitScreen, context);
        if (!response.Succeeded)
        {
            return new WorkflowResponse<List<CircuitAddress>>(response);
        }

        return new WorkflowResponse<List<CircuitAddress>> { Succeeded = true, Data = response.Data?.CircuitAddresses ?? new List<CircuitAddress>() };
    }

    /// <summary>
    /// The transports the driver handled in the period (bounds in UTC, either may be open): delivered ones
    /// included (GetTransports).
    /// </summary>
    internal static WorkflowResponse<List<Mission>> GetPastTransports(NullableDateRange range, WorkflowContext context)
    {
        GetTransportsRequest request = new GetTransportsRequest
        {
            LoadDeliveredTransports = true,
            TransportDateFilter = new TransportDateFilter { FromDateUtc = range.FromLocal, ToDateUtc = range.ToLocal }
        };
        WorkflowResponse<GetTransportsResponse> response = SendRequest<GetTransportsResponse>(request, range.AutoWaitScreen, context);
        if (!response.Succeeded)
        {
            return new WorkflowResponse<List<Mission>>(response);
        }

        return new WorkflowResponse<List<Mission>> { Succeeded = true, Data = response.Data?.Transports ?? new List<Mission>() };
    }

    /// <summary>
    /// Whether transports changed or messages came since the last history the driver saw (CheckDriverNotifications).
    /// </summary>
    internal static WorkflowResponse<CheckDriverNotificationsResponseType> MarshalCheckDriverNotificationsWebCall(WorkflowContext context, int? lastHistoryId, long? lastHistoryTick, bool autoWaitScreen)
    {
        return SendRequest<CheckDriverNotificationsResponseType>(new RequestCheckDriverNotifications { OrderLastHistoryId = lastHistoryId.GetValueOrDefault(), OrderLastHistoryTick = lastHistoryTick }, autoWaitScreen, context);
    }

    internal sealed partial class NullableDateRange
    {
        internal bool AutoWaitScreen { get => flag; set => flag = value; }

        internal DateTime? FromLocal { get => start; set => start = value; }

        internal DateTime? ToLocal { get => end; set => end = value; }
    }
}
