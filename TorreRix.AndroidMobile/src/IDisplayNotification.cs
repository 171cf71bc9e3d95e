/*
 * Implementers post a notification via the given manager, returning a workflow response.
 */
using Android.Support.V4.App;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.AndroidMobile
{
	internal interface IDisplayNotification
	{
		IWorkflowResponse DisplayNotification(NotificationManagerCompat notificationManager);

	}
}
