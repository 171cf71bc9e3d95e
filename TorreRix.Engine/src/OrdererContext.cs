/*
 * Holds an orderer's session state: API credentials, the logged-in ordering party, and caches of
 * customers, shipments, addresses, packages and shipment documents. SetDefaultValues, run by the
 * constructor, creates any missing container and sets its thread-safety flag; because it is
 * public, it can also be rerun on an instance restored from storage.
 * OnWorkflowBackgroundWorkerTick drains PendingShipmentDocumentGeneration, moves finished
 * documents into GeneratedShipmentDocument and runs the workflow's report scripts.
 * HasPendingBackgroundDownload reports whether that queue still holds work. Clear empties the
 * shipment-creation configurations and then saves the context under the orderer's code.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Attributes.SessionPreservation;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.API.DispatchWeb.Response;
using TorreRix.Engine.Context.API.DispatchWeb;
using TorreRix.Engine.Enums.DispatchWeb;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchWeb;
using TorreRix.Engine.Tools;

namespace TorreRix.Engine
{
	[SessionObject]
	public sealed partial class OrdererContext : ISessionCacheContext
	{
		public OrdererContext()
		{
			// Building the containers here means the dictionaries read by the background tick and
			// by Clear exist from construction.
			SetDefaultValues();
		}

		/// <summary>
		/// Runs one pass over the pending document queue and sends each finished or rejected
		/// document to the workflow's report scripts. Requests that stay pending, or that hit a
		/// transient error, remain queued for the next tick.
		/// </summary>
		public void OnWorkflowBackgroundWorkerTick(IWorkflowContext ctx)
		{
			if (!IsLogged)
			{
				return; // don't need to generate shipment documents if not logged
			}

			// The cast expects a WorkflowContext; any other IWorkflowContext implementation throws
			// InvalidCastException here.
			var workflowCtx = (WorkflowContext)ctx;

			// generate docs

			foreach (var entry in PendingShipmentDocumentGeneration.SafeCopy())
			{
				// Outer keys are transport ids, and each inner dictionary maps a document type to
				// its pending request.
				var transportId = entry.Key;
				foreach (var docTypeCache in entry.Value.SafeCopy())
				{
					var request = docTypeCache.Value;
					// A document counts as finished only when the response both succeeded and
					// carries true; every other outcome goes to the failure test below.
					IWorkflowResponse<bool> res = DispatchWebModels.GetNextResult(request, workflowCtx);
					if (res.Succeeded && res.Data)
					{
						// Creates the transport's inner dictionary on first use, then records the
						// document file name under its type.
						GeneratedShipmentDocument.GetOrAddDefault(entry.Key, new FlowDictionary<ShipmentDocumentEnum, string>()).Set(docTypeCache.Key, docTypeCache.Value.DocumentName);
						workflowCtx.Screen.AddTemporaryFile(docTypeCache.Value.DocumentName);

						// OnReportReady runs only when the workflow defines it, and the view model
						// marks the file as available locally.
						if (!workflowCtx.Engine.Workflow.OnReportReady.IsNullOrWhiteSpace())
						{
							var shipmentReportViewModel = new ShipmentReportViewModel(workflowCtx) { Filename = docTypeCache.Value.DocumentName, Kind = docTypeCache.Key, TransportId = entry.Key, IsAvailableLocally = true, TrackId = docTypeCache.Value.TrackId, DownloadGuid = docTypeCache.Value.DownloadGuid };
							ViewModelBase.SetViewModelFlags(workflowCtx, shipmentReportViewModel);
							IWorkflowResponse response1 = WorkflowEngine.Exec(workflowCtx.Engine.Workflow.OnReportReady, workflowCtx, shipmentReportViewModel);
							if (response1.Succeeded)
							{
								// The UI is refreshed only when the script succeeded and
								// platform-specific control update is enabled; a failed script is
								// logged instead.
								if (WorkflowEngine.PlatformSpecific.UsePlateformSpecificControlUpdate())
								{
									workflowCtx.Screen.UpdateUiAndTranslations(new WorkflowStateChangeResult(workflowCtx));
								}
							}
							else
							{
								response1.LogAsError(workflowCtx);
							}
						}

						// Removing the type from the live inner dictionary stops it from being
						// requested again on the next tick.
						entry.Value.Remove(docTypeCache.Key);
					}
					else if (!res.IsNetworkError && !res.IsServerError && !res.CanceledByUser)
					{
						res.LogAsError(workflowCtx);

						if (!workflowCtx.Engine.Workflow.OnReportGenerationFailed.IsNullOrWhiteSpace())
						{
							var model4 = new ShipmentReportViewModel(workflowCtx) { Filename = docTypeCache.Value.DocumentName, Kind = docTypeCache.Key, TransportId = entry.Key, IsAvailableLocally = false, TrackId = docTypeCache.Value.TrackId, DownloadGuid = docTypeCache.Value.DownloadGuid };
							ViewModelBase.SetViewModelFlags(workflowCtx, model4);
							IWorkflowResponse response2 = WorkflowEngine.Exec(workflowCtx.Engine.Workflow.OnReportGenerationFailed, workflowCtx, model4);
							if (!response2.Succeeded)
							{
								response2.LogAsError(workflowCtx);
							}
							else
							{
								if (WorkflowEngine.PlatformSpecific.UsePlateformSpecificControlUpdate())
								{
									workflowCtx.Screen.UpdateUiAndTranslations(new WorkflowStateChangeResult(workflowCtx));
								}
							}
						}

						// The entry is dropped even when the failure script fails, so a rejected
						// document is not requested again.
						entry.Value.Remove(docTypeCache.Key);
					}
				}

				// Example: transport 12 has types A and B pending. If A finishes and B hits a
				// network error, B stays in the inner dictionary, so transport 12 remains queued
				// and no response is resolved. Only after B also leaves is transport 12 removed
				// and the pending workflow response resolved with null.
				if (entry.Value.IsCollectionNullOrEmpty())
				{
					PendingShipmentDocumentGeneration.SafeRemove(entry.Key);
					WorkflowStates.ResolveResponse(workflowCtx, (object)null);
					if (WorkflowEngine.PlatformSpecific.UsePlateformSpecificControlUpdate())
					{
						workflowCtx.Screen.UpdateUiAndTranslations(new WorkflowStateChangeResult(workflowCtx));
					}
				}
			}

		}

		public void SynchronizeLocalCacheAfterUserWorking(IWorkflowContext workflowContext)
		{
		}

		public void SynchronizeLocalCacheAfterSendingOperations(IWorkflowContext workflowContext)
		{
		}

		/// <summary>
		/// Stays true while any transport still has a document type queued, including one kept for
		/// retry after a network or server error.
		/// </summary>
		public bool HasPendingBackgroundDownload(IWorkflowContext workflowContext)
		{
			return !PendingShipmentDocumentGeneration.IsCollectionNullOrEmpty();
		}


		/// <summary>
		/// Empties the shipment-creation configurations and persists the context through the
		/// database.
		/// </summary>
		public void Clear(IWorkflowContext workflowContext)
		{
			// The configurations are cleared before the save, so the saved state does not contain
			// them.
			ShipmentCreationConfigurations.SafeClear();
		    
            // Saving is skipped when no orderer is set and when running under ASP.NET Core.
            if (Orderer != null && !PlatformSpecificTools.IsAspNetCore)
            {
                // A null result from SaveOrdererContext is replaced by a failed user-error
                // response, so the check below logs it instead of dereferencing null.
                var res = WorkflowEngine.DataBase.SaveOrdererContext(Orderer.Code, this, (WorkflowContext)workflowContext) ??
                          new WorkflowResponse { Succeeded = false, IsUserError = true, UserFriendlyErrorMessage = "Internal error" };
                if (!res.Succeeded)
                {
                    res.LogAsError(workflowContext);
                }
            }
		}

		/// <summary>
		/// The thread-safety flag is set again even on containers that already exist, so an
		/// instance restored by deserialization picks up the current configuration. Shipments,
		/// Customers and Packages are forced thread-safe; the other dictionaries follow
		/// DisableContainersThreadSafety.
		/// </summary>
		public void SetDefaultValues()
		{
			if (Shipments == null)
			{
				Shipments = new FlowDictionary<int, Shipment>();
			}
			Shipments.IsThreadSafe = true;

			if (CustomParameters == null)
			{
				CustomParameters = new FlowDictionary<string, List<CustomField>>();
			}
			CustomParameters.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;

			if (DefaultPlanningColumns == null)
			{
				// The two planning column lists are plain lists and carry no thread-safety flag.
				DefaultPlanningColumns = new List<CustomMissionsViewColumnDescription>();
			}
			if (PendingApprovalPlanningColumns == null)
			{
				PendingApprovalPlanningColumns = new List<CustomMissionsViewColumnDescription>();
			}

			if (ProofOfDeliveries == null)
			{
				ProofOfDeliveries = new FlowDictionary<int, FlowList<ProofOfDelivery>> { IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety };
			}
			ProofOfDeliveries.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;

			if (PointsOfInterest == null)
			{
				PointsOfInterest = new FlowDictionary<int, POIFamily> { IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety };
			}
			PointsOfInterest.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;

			if (Addresses == null)
			{
				Addresses = new FlowDictionary<int, Address> { IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety };
			}
			Addresses.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;

			if (PendingShipmentDocumentGeneration == null)
			{
				PendingShipmentDocumentGeneration = new FlowDictionary<int, FlowDictionary<ShipmentDocumentEnum, PendingShipmentDocumentCache>> { IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety };
			}
			PendingShipmentDocumentGeneration.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;

			if (GeneratedShipmentDocument == null)
			{
				GeneratedShipmentDocument = new FlowDictionary<int, FlowDictionary<ShipmentDocumentEnum, string>> { IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety };
			}
			GeneratedShipmentDocument.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;

			if (Customers == null)
			{
				Customers = new FlowDictionary<string, Customer> { IsThreadSafe = true };
			}
			Customers.IsThreadSafe = true;

			if (Packages == null)
			{
				Packages = new FlowDictionary<string, List<Package>> { IsThreadSafe = true };
			}
			Packages.IsThreadSafe = true;

			if (PackageFamilies == null)
			{
				PackageFamilies = new FlowDictionary<string, List<PackageFamily>> { IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety };
			}
			PackageFamilies.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;

			if (Documents == null)
			{
				Documents = new FlowDictionary<string, byte[]> { IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety };
			}
			Documents.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;

			if (Services == null)
			{
				Services = new FlowDictionary<string, List<Service>>() { IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety };
			}
			Services.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;

			if (ShipmentCreationConfigurations == null)
			{
				ShipmentCreationConfigurations = new FlowDictionary<string, ShipmentCreationConfiguration>() { IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety };
			}
			ShipmentCreationConfigurations.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;

			if (AddressesById == null)
			{
				AddressesById = new FlowDictionary<int, List<Address>>() { IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety };
			}
			AddressesById.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;

			if (AddressesByCode == null)
			{
				AddressesByCode = new FlowDictionary<string, List<Address>>() { IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety };
			}
			AddressesByCode.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;

			if (Drivers == null)
			{
				Drivers = new FlowDictionary<string, DriverCache>() { IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety };
			}
			Drivers.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;
		}

		/// <summary>
		/// True when a Tracky configuration is loaded, even with no orderer, or when the orderer
		/// has a non-blank code.
		/// </summary>
		[XmlIgnore, JsonIgnore]
		public bool IsLogged => TrackyConfiguration != null || (Orderer != null && !Orderer.Code.IsNullOrWhiteSpace());

		[XmlIgnore, JsonIgnore]
		public string Language => Orderer?.Lang;

		/// <summary>
		/// LicenseCode, Login and Password forward to ApiCredential and are excluded from XML and
		/// JSON, so credentials are serialized only through ApiCredential.
		/// </summary>
		[XmlIgnore, JsonIgnore]
		public string LicenseCode
		{
			get { return (ApiCredential.License); }
			set { ApiCredential.License = value; }
		}

		[JsonIgnore, XmlIgnore]
		public string Login
		{
			get { return (ApiCredential.Login); }
			set { ApiCredential.Login = value; }
		}

		[JsonIgnore, XmlIgnore]
		public string Password
		{
			get { return (ApiCredential.Password); }
			set { ApiCredential.Password = value; }
		}

		private Credential apiCredential;

		/// <summary>
		/// The getter creates the credential on first access, fills a blank Language with the
		/// default language, and turns a null Login or Password into an empty string. As a result,
		/// Login and Password never read as null, while License is not normalized and can be null.
		/// </summary>
		public Credential ApiCredential
		{
			get
			{
				if (apiCredential == null)
				{
					apiCredential = new Credential();
				}

				if (apiCredential.Language.IsNullOrWhiteSpace())
				{
					apiCredential.Language = EmbeddedLocalization.DefaultLang;
				}

				if (apiCredential.Login == null)
				{
					apiCredential.Login = "";
				}

				if (apiCredential.Password == null)
				{
					apiCredential.Password = "";
				}

				return apiCredential;
			}
			// The setter stores the value unchanged; normalization happens on the next read.
			set { apiCredential = value; }
		}

		/// <summary>
		/// ThrowableScope carries the party and the context into the parameterless Action. That
		/// Action is passed to MiscTools.ThrowableMethodToWorkflowResponse, and its response is
		/// returned.
		/// </summary>
		internal static IWorkflowResponse ExecuteOrdererGuarded(OrderingParty orderingParty, WorkflowContext ctx)
		{
			var scope = new ThrowableScope { Party = orderingParty, Context = ctx };
			return MiscTools.ThrowableMethodToWorkflowResponse(new Action(scope.Run));
		}

		public List<string> OrdererCustomers { get; set; }

		public UserRights OrdererRights { get; set; }

		[XmlIgnore, JsonIgnore]
		internal FlowDictionary<string, Customer> Customers { get; set; }

		[XmlIgnore, JsonIgnore]
		internal FlowDictionary<string, List<Service>> Services { get; set; }

		[XmlIgnore, JsonIgnore]
		internal FlowDictionary<string, List<Package>> Packages { get; set; }

		[XmlIgnore, JsonIgnore]
		internal FlowDictionary<string, List<PackageFamily>> PackageFamilies { get; set; }

		[XmlIgnore, JsonIgnore]
		internal FlowDictionary<int, Shipment> Shipments { get; set; }
		[XmlIgnore, JsonIgnore]

		internal FlowDictionary<string, byte[]> Documents { get; set; }

		[XmlIgnore, JsonIgnore]

		internal GetTrackyConfigurationResponse TrackyConfiguration { get; set; }

		[XmlIgnore]
		[JsonIgnore]
		internal FlowDictionary<int, List<Address>> AddressesById { get; set; }

		[XmlIgnore]
		[JsonIgnore]
		internal FlowDictionary<string, List<Address>> AddressesByCode { get; set; }

		[XmlIgnore]
		[JsonIgnore]
		internal FlowDictionary<int, Address> Addresses { get; set; }

		/// <summary>
		/// SetDefaultValues does not create this cache, so it stays null until it is assigned.
		/// </summary>
		internal ShuttleScheduleCache ShuttleSchedules { get; set; }

		public OrderingParty Orderer { get; set; }

		public string GlobalVar1 { get; set; }
		public string GlobalVar2 { get; set; }
		public string GlobalVar3 { get; set; }

		public List<CustomMissionsViewColumnDescription> DefaultPlanningColumns { get; set; }
		public List<CustomMissionsViewColumnDescription> PendingApprovalPlanningColumns { get; set; }

		public FlowDictionary<string, List<CustomField>> CustomParameters { get; set; }

		public FlowDictionary<int, FlowList<ProofOfDelivery>> ProofOfDeliveries { get; set; }

		public FlowDictionary<int, POIFamily> PointsOfInterest { get; set; }

		public FlowDictionary<string, ShipmentCreationConfiguration> ShipmentCreationConfigurations { get; set; }

		public bool GeolocationPrivacyMode { get; set; }

		/// <summary>
		/// This member is public and not ignored, so queued requests are part of the serialized
		/// state.
		/// </summary>
		public FlowDictionary<int, FlowDictionary<ShipmentDocumentEnum, PendingShipmentDocumentCache>> PendingShipmentDocumentGeneration { get; set; }

		public FlowDictionary<int, FlowDictionary<ShipmentDocumentEnum, string>> GeneratedShipmentDocument { get; set; }

		public FlowDictionary<string, DriverCache> Drivers { get; set; }

		public void ClearTemporaryCache(IWorkflowContext workflowContext)
		{
		}

		private sealed partial class ThrowableScope
		{
			/// <summary>
			/// Both fields are set by ExecuteOrdererGuarded before Run is called.
			/// </summary>
			public OrderingParty Party;
			public WorkflowContext Context;

			/// <summary>
			/// Makes Party the orderer of the engine's orderer session.
			/// </summary>
			public void Run()
			{
				// The as-cast yields null both when there is no session and when the session is of
				// another type, and either case raises the exception below.
				var session = Context.Engine.GetLocalizationService().GetSession(RequestApiDestinationEnum.DispatchOrderer) as OrdererContext;
				if (session == null)
					throw new InvalidOperationException("The engine has no orderer session.");
				session.Orderer = Party;
			}
		}
	}
}
