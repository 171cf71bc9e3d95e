/*
 * Disposable service contract: start or stop location update listening with GpsStartParameters,
 * and ensure GPS is enabled for a workflow.
 */
using TorreRix.Engine;
using TorreRix.Engine.Controllers;
using System;
using static TorreRix.Engine.Controllers.GlobalPositioningSystemController;

namespace TorreRix.AndroidMobile.Services
{
	internal interface ILocationService : IDisposable
	{
		void StartListenerLocationUpdates(GpsStartParameters parameter);
		void StopListenerLocationUpdates();
		void EnsureGpsOn(WorkflowContext workflowContext);
	}
}
