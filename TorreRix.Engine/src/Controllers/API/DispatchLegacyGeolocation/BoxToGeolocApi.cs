using TorreRix.Engine.Tools;

namespace TorreRix.Engine.Controllers.API.DispatchLegacyGeolocation
{
	/// <summary>
	/// The old geolocation API on a GPS box (DispatchGeoloc.UtiliserAncienneApiGeolocSurBoitierGeolocApi):
	/// the box must already be known to the server; its device id is taken and saved, nothing is
	/// registered. None known: a cancelled response, as when auto-registration is off.
	/// </summary>
	internal static class BoxToGeolocApi
	{
		internal static IWorkflowResponse ReplaceGeoDevice(bool speedometerDevice, WorkflowContext context)
		{
			var registered = DispatchLegacyGeolocationController.GetRegisteredGeoDevice(context);
			if (!registered.Succeeded)
				return registered;
			if (registered.Data == null || !registered.Data.DeviceId.HasValue || registered.Data.DeviceId.Value == 0)
				return new WorkflowResponse { Succeeded = false, CanceledByUser = true };
			context.GetGpsController().SetDeviceId(registered.Data.DeviceId);
			return WorkflowEngine.DataBase.SaveGeoDeviceInfo(new GeoDeviceStoredInfo { DeviceId = registered.Data.DeviceId, ConstructorId = GlobalPositioningSystemController.ResolveConstructorId(WorkflowEngine.ConstructorId, context), Imei = PlatformSpecificTools.GetCachedPlatform(context) });
		}
	}
}
