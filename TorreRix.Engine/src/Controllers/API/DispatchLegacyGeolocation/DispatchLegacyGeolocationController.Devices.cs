using System.Linq;
using TorreRix.Engine.API.DispatchLegacyGeolocation;
using TorreRix.Engine.API.DispatchLegacyGeolocation.Request;
using TorreRix.Engine.API.DispatchLegacyGeolocation.Response;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Tools;

namespace TorreRix.Engine.Controllers.API.DispatchLegacyGeolocation
{
	/// <summary>
	/// The geolocation server's device calls (DispatchGeoloc.URLWebServiceDgeoloc + route, JSON POST,
	/// as PushGeoDataList): the device registered for this terminal, a new registration, a device
	/// id replaced by another.
	/// </summary>
	public static partial class DispatchLegacyGeolocationController
	{
		private const string IsRegisteredRoute = "dispatchlegacygeolocation/geodevice/isregistred";
		private const string RegisterRoute = "dispatchlegacygeolocation/geodevice/register";
		private const string ReplaceRoute = "dispatchlegacygeolocation/geodevice/replace";

		/// <summary>
		/// The device the server knows for this terminal (its constructor id) and licence; no
		/// DeviceId when none.
		/// </summary>
		internal static WorkflowResponse<IsGeoDeviceRegistredResponse> GetRegisteredGeoDevice(WorkflowContext context)
		{
			var request = new IsGeoDeviceRegistredParam { ConstructorDeviceId = PackageStorage.GetDeviceIdentifier(false, context), License = context.Engine.Options.CodeLicence };
			var response = Post<IsGeoDeviceRegistredResponse>(request, IsRegisteredRoute, context);
			if (response.Succeeded && response.Data != null && !response.Data.Error.IsNullOrWhiteSpace())
				return new WorkflowResponse<IsGeoDeviceRegistredResponse> { Succeeded = false, UserFriendlyErrorMessage = response.Data.Error, ApiResponse = response.ApiResponse };
			return response;
		}

		/// <summary>
		/// Registers this terminal (constructorDeviceId) as a device of the licence; a status below
		/// DeviceCreated (or no id) is a refusal.
		/// </summary>
		internal static WorkflowResponse<GeoDeviceRegisterResponse> RegisterGeoDevice(string constructorDeviceId, WorkflowContext context)
		{
			var request = new GeoDeviceRegisterParam
			{
				ConstructorDeviceId = constructorDeviceId,
				License = context.Engine.Options.CodeLicence,
				TerminalType = WorkflowEngine.PlatformSpecific.GetTerminalName(),
				Label = context.Engine.Workflow?.Nom
			};
			var response = Post<GeoDeviceRegisterResponse>(request, RegisterRoute, context);
			if (response.Succeeded && (response.Data == null || response.Data.Status < GeoDeviceRegisterResponse.RegistrationStatus.DeviceCreated || !response.Data.DeviceId.HasValue))
				return new WorkflowResponse<GeoDeviceRegisterResponse> { Succeeded = false, Data = response.Data, UserFriendlyErrorMessage = response.Data?.Error ?? response.Data?.Status.ToString(), ApiResponse = response.ApiResponse };
			return response;
		}

		/// <summary>
		/// Asks the server to replace this terminal's device id by newDeviceId; on success the
		/// session and the device's saved info take the new id.
		/// </summary>
		internal static IWorkflowResponse ReplaceGeoDevice(int newDeviceId, WorkflowContext context)
		{
			var request = new ReplaceGeoDeviceParam { OldIdDevice = context.GetGpsController().GeolocationDeviceId, NewIdDevice = newDeviceId, License = context.Engine.Options.CodeLicence };
			var response = Post<ReplaceGeoDeviceResponse>(request, ReplaceRoute, context);
			if (!response.Succeeded)
				return response;
			if (response.Data == null || !response.Data.Succeed)
				return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = response.Data?.Error, ApiResponse = response.ApiResponse };
			context.GetGpsController().SetDeviceId(newDeviceId);
			return WorkflowEngine.DataBase.SaveGeoDeviceInfo(new GeoDeviceStoredInfo { DeviceId = newDeviceId, ConstructorId = GlobalPositioningSystemController.ResolveConstructorId(WorkflowEngine.ConstructorId, context), Imei = PlatformSpecificTools.GetCachedPlatform(context) });
		}

		private static WorkflowResponse<T> Post<T>(object request, string route, WorkflowContext context)
		{
			var http = ApiDestinations2.GetRequestApiDestination(RequestApiDestinationEnum.DispatchLegacyGeolocation).PostRequest(request, route, 60, false, context);
			if (!http.Succeeded)
				return new WorkflowResponse<T>(http) { Succeeded = false };
			return new WorkflowResponse<T> { Succeeded = true, Data = http.ApiResponse.IsNullOrWhiteSpace() ? default(T) : JsonTools.Deserialize<T>(http.ApiResponse, context), ApiResponse = http.ApiResponse };
		}

		private sealed partial class GeoPushState
		{
			/// <summary>
			/// A position as the server takes it: the terminal's constructor id (the position's own
			/// when it has one) and its GPS fix.
			/// </summary>
			internal GeoData ToGeoData(GlobalPositioningSystemController.Position position)
			{
				return new GeoData
				{
					ConstrutorDeviceId = ParsingTools.FirstNonBlank(new string[] { position.ConstructorId, ConstructorId }),
					GpsInformations = position.ToGpsInfos()
				};
			}
		}
	}
}
