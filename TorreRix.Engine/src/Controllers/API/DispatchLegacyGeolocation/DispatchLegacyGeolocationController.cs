using System;
using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine.API.DispatchLegacyGeolocation.Request;
using TorreRix.Engine.API.DispatchLegacyGeolocation.Response;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Tools;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Controllers.API.DispatchLegacyGeolocation
{
	/// <summary>
	/// Controller class in charge of dispatch legacy geolocation requests
	/// </summary>
	public static partial class DispatchLegacyGeolocationController
	{
		/// <summary>
		/// This function will show a popup to ask for a new id device.
		/// </summary>
		/// <param name="workflowContext">Workflow context</param>
		public static void ReplaceGeoDevice(WorkflowContext workflowContext)
		{
			// The null check sits outside the try so a missing context throws to the caller
			// instead of reaching the catch, which needs the context to log and show a message.
			if (workflowContext == null) { throw new ArgumentNullException(nameof(workflowContext)); }
			IWorkflowResponse<string> asked;
			int? newDeviceId;
			IWorkflowResponse replaceResponse;
			try
			{
				// A blank or whitespace answer is treated as the user closing the popup, so
				// nothing is parsed or changed in that case.
				asked = WorkflowEngine.PlatformSpecific.ModalInputBox(workflowContext.Engine.Workflow.Nom, Localization.FillDeviceId, false, workflowContext);

				// Check if the user want to close the popup
				if (asked.Data.IsNullOrWhiteSpace()) { return; }

				// Verify the entry
				newDeviceId = ParsingTools.ParseNullableInt32(asked.Data, false, workflowContext);

				// Check entry format
				if (!newDeviceId.HasValue)
				{
					// Show an error message
					WorkflowEngine.PlatformSpecific.ModalErrorMessageBox(Localization.ErrorWrongFormat, workflowContext.Engine.Workflow.Nom, workflowContext);
					// A non-numeric entry stops here with a format error; the current device id is
					// left untouched.
					return;
				}

				// Check if the id is different from the current one.
				if (newDeviceId.Value == workflowContext.GetGpsController().GeolocationDeviceId)
				{
					// Show an error message
					WorkflowEngine.PlatformSpecific.ModalErrorMessageBox(Localization.NoChanges, workflowContext.Engine.Workflow.Nom, workflowContext);
					// Entering the id already in use is rejected so no replacement request is sent
					// for a no-op change.
					return;
				}

				// Ask for a new geodevice id
				replaceResponse = ReplaceGeoDevice(newDeviceId.Value, workflowContext);

				// Check for success
				if (replaceResponse.Succeeded)
				{
					// Inform the user of success
					WorkflowEngine.PlatformSpecific.ModalInfoMessageBox(Localization.DeviceUpdated, workflowContext.Engine.Workflow.Nom, workflowContext);
				}
				else
				{
					// Inform the user of error
					replaceResponse.LogAsError(workflowContext);
					// The detailed failure goes to the log while the user only sees a generic
					// operation error.
					WorkflowEngine.PlatformSpecific.ModalErrorMessageBox(Localization.ErrorOperation, workflowContext.Engine.Workflow.Nom, workflowContext);
				}
			}
			catch (Exception ex)
			{
				// Exception handling
				LoggingTools.LogError("Error while updating geodevice ID!", ex, true, workflowContext);
				// Any exception, including from the popups themselves, is logged and its message
				// shown, so this method never throws once the context is known.
				WorkflowEngine.PlatformSpecific.ModalErrorMessageBox(ex.Message, workflowContext.Engine.Workflow.Nom, workflowContext);
			}
		}

		/// <summary>
		/// Resolves a device id in order: the one already in memory, the old box API when that
		/// option is set, a registered device on the server, then auto-registration.
		/// </summary>
		internal static IWorkflowResponse EnsureGeoDeviceRegistered(bool speedometerDevice, WorkflowContext context)
		{
			// Check if the device is already registred
			if (context.GetGpsController().GetDeviceId().HasValue)
			{
				return new WorkflowResponse { Succeeded = true };
			}

			if (context.Engine.Options.DispatchGeoloc.UtiliserAncienneApiGeolocSurBoitierGeolocApi)
			{
				if (!ExtendedRequestHandler.IsPositionSourceRealGpsSource(context))
				{
					// With the old box API, sources that are not a real GPS need no device and
					// count as success.
					return new WorkflowResponse() { Succeeded = true };
				}

				return BoxToGeolocApi.ReplaceGeoDevice(speedometerDevice, context);
			}

			// Look for a registered device
			var newResponse = GetRegisteredGeoDevice(context);
			// A response with no data is forced to failure so the next check returns it instead of
			// dereferencing null.
			if (newResponse.Data == null) { newResponse.Succeeded = false; }

			// Check failures or cancel
			if (!newResponse.Succeeded || newResponse.Data == null) { return newResponse; }

			// Check if we found a deviceId
			if (newResponse.Data.DeviceId.HasValue && newResponse.Data.DeviceId.Value != 0)
			{
				// Define new device id
				context.GetGpsController().SetDeviceId(newResponse.Data.DeviceId);

				// Save new device id in cache
				return WorkflowEngine.DataBase.SaveGeoDeviceInfo(new GeoDeviceStoredInfo { DeviceId = newResponse.Data.DeviceId, ConstructorId = GlobalPositioningSystemController.ResolveConstructorId(WorkflowEngine.ConstructorId, context), Imei = PlatformSpecificTools.GetCachedPlatform(context) });
			}

			// Check if we need to create a device Id
			if (!PackageStorage.IsAutoRegisterEnabled(false, context))
			{
				// No device found
				return new WorkflowResponse { Succeeded = false, CanceledByUser = true };
			}

			// Register a new device id
			var registerResponse = RegisterGeoDevice(PackageStorage.GetDeviceIdentifier(false, context), context);
			if (!registerResponse.Succeeded) { return registerResponse; }

			// Save new device id in memory
			context.GetGpsController().SetDeviceId(registerResponse.Data.DeviceId);
			// Auto-registration is turned off after one success so later calls reuse the saved id
			// instead of registering again.
			PackageStorage.DisableFutureAutoRegister(context);

			// Save new device id in cache
			return WorkflowEngine.DataBase.SaveGeoDeviceInfo(new GeoDeviceStoredInfo { DeviceId = registerResponse.Data.DeviceId, ConstructorId = GlobalPositioningSystemController.ResolveConstructorId(WorkflowEngine.ConstructorId, context), Imei = PlatformSpecificTools.GetCachedPlatform(context) });
		}

		/// <summary>
		/// The constructor id is computed once per batch and shared by every converted position
		/// through the state object.
		/// </summary>
		internal static IWorkflowResponse PushGeoDataList(IEnumerable<GlobalPositioningSystemController.Position> datas, WorkflowContext context)
		{
			var state = new GeoPushState();
			state.Context = context;
			state.ConstructorId = GlobalPositioningSystemController.BuildConstructorUniqueId(state.Context);
			// Positions are converted eagerly with ToArray before posting; the request uses a 60
			// second timeout.
			var response = ApiDestinations2.GetRequestApiDestination(RequestApiDestinationEnum.DispatchLegacyGeolocation).PostRequest<PushGeoDatasListRequest>(new PushGeoDatasListRequest { ListGeoData = datas.Select(state.ToGeoData).ToArray() }, "dispatchlegacygeolocation/geodevice/position/put", 60, false, state.Context);
			return response;
		}

		private sealed partial class GeoPushState
		{
			public WorkflowContext Context;
			public string ConstructorId;
		}
	}
}
