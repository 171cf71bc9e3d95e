/*
 * Workflow action that applies changes to transports: RunCore resolves the API destination, calls
 * the matching mobile-transport or web-shipment handler, and on success adds the returned entities
 * to the workflow and the current frame. Validate requires each name in BusinessObjectsToChange to
 * parse as an ElementMetierEnum member from a fixed whitelist of ten before the base checks run.
 * Apart from the handler signature, the handlers and the whitelist, it follows the same flow as
 * the package action.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Xml.Serialization;
using TorreRix.Access.Service.Client;
using TorreRix.Engine.Core.Actions;
using TorreRix.Engine.Core.Exceptions;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Services;
using TorreRix.Engine.Services.Models;

namespace TorreRix.Engine.Actions
{
	[XmlRoot("ApplyOnTransports", Namespace = "", IsNullable = false)]
	public sealed class ApplyOnTransports : ProcessAction, ITransportSelector, IApiDestinationHolder, IExecutableAction, ITransportMissionSettings
	{
		private bool _applyOnMissionBeingCreated;
		private string _businessObjectsToChange;
		private string _transportIds;
		private RequestApiDestinationEnum _api;
		private bool _alwaysCreateOperation;

		public ApplyOnTransports()
		{
			Api = RequestApiDestinationEnum.NotSet;
		}

		[System.ComponentModel.DefaultValue(false)]
		[XmlAttribute]
		public bool ApplyOnMissionBeingCreated { get => _applyOnMissionBeingCreated; set => _applyOnMissionBeingCreated = value; }
		[XmlAttribute]
		public string BusinessObjectsToChange { get => _businessObjectsToChange; set => _businessObjectsToChange = value; }
		[XmlAttribute]
		public string TransportIds { get => _transportIds; set => _transportIds = value; }
		[System.ComponentModel.DefaultValue(RequestApiDestinationEnum.NotSet)]
		[XmlAttribute]
		public RequestApiDestinationEnum Api { get => _api; set => _api = value; }
		[System.ComponentModel.DefaultValue(false)]
		[XmlAttribute]
		public bool AlwaysCreateOperation { get => _alwaysCreateOperation; set => _alwaysCreateOperation = value; }

		/// <summary>
		/// Unlike the package handler delegate, context comes first and the action second, so
		/// handlers for one cannot be placed in the other's table.
		/// </summary>
		private delegate WorkflowResponse<IEntities> TransportInvokeHandler(WorkflowContext context, ApplyOnTransports action);

		/// <summary>
		/// DispatchWeb routes to the web shipment handler and DispatchMobile to the mobile
		/// transport handler; no other destination is mapped.
		/// </summary>
		private static readonly Dictionary<RequestApiDestinationEnum, TransportInvokeHandler> mapDispatchType = new Dictionary<RequestApiDestinationEnum, TransportInvokeHandler>
		{
			{ RequestApiDestinationEnum.DispatchMobile, MobileTransportApply.ApplyOnMobileTransports },
			{ RequestApiDestinationEnum.DispatchWeb, WebShipmentApply.ApplyOnWebShipments }
		};

		/// <summary>
		/// Ten members allowed in BusinessObjectsToChange; a valid enum name outside this list
		/// yields the "not supported" failure.
		/// </summary>
		[JsonIgnore]
		[XmlIgnore]
		private static readonly List<ElementMetierEnum> whitelist = new List<ElementMetierEnum>
		{
			ElementMetierEnum.AttributReference1,
			ElementMetierEnum.AttributReference2,
			ElementMetierEnum.AttributReference3,
			ElementMetierEnum.AttributRecepisse,
			ElementMetierEnum.ConditionHoraireEnlevement,
			ElementMetierEnum.ConditionHoraireLivraison,
			ElementMetierEnum.DatePrevuEnlevement,
			ElementMetierEnum.DatePrevuLivraison,
			ElementMetierEnum.AttributDateEtHeureFinEnlevement,
			ElementMetierEnum.AttributDateEtHeureFinLivraison
		};

		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			Stopwatch stopwatch = null;
			// Timing is opt-in through the HardcoreSlowdownFinder diagnostic option.
			if (context.Engine.Options.Diagnostic.HardcoreSlowdownFinder)
			{
				stopwatch = new Stopwatch();
				stopwatch.Start();
			}

			try
			{
				RequestApiDestinationEnum api = ApiDestinationResolver.GetApiDestination(this, context);
				// A destination without a handler throws NotSupportedException named after the
				// enum value; it is not turned into a failed response.
				if (!mapDispatchType.ContainsKey(api))
				{
					throw new System.NotSupportedException(api.ToString());
				}

				WorkflowResponse<IEntities> result = mapDispatchType[api].Invoke(context, this);
				// Failure or null Data returns the handler's own response untouched, skipping both
				// entity steps.
				if (!result.Succeeded || result.Data == null)
				{
					return result;
				}

				// Entities go to Frame.AddEntities first, then onto the current frame, as in the package
				// action.
				Frame.AddEntities(context, result.Data, context.SendsOperationsImmediately);
				context.GetCurrentFrame().SetEntities(result.Data);

				return new WorkflowResponse
				{
					Succeeded = true
				};
			}
			finally
			{
				if (stopwatch != null)
				{
					stopwatch.Stop();

					// Logs only above 250 ms, e.g. 251 ms logs "Execution Time: ApplyOnTransports
					// - 251 ms"; it fires even when the try block threw.
					if (stopwatch.ElapsedMilliseconds > 250)
					{
						var msg = base.GetType().Name;
						LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, "Execution Time: {0} - {1} ms", msg, stopwatch.ElapsedMilliseconds), context);
					}
				}
			}
		}

		internal bool MatchesBusinessObject(ElementMetierEnum element)
		{
			// Exact, case-sensitive name comparison against each entry of the split list.
			return this.BusinessObjectsToChange.SplitStrings().Any(a => a == element.ToString());
		}

		internal override IWorkflowResponse Validate(WorkflowContext context)
		{
			// Empty or whitespace lists pass straight to base validation.
			if (!this.BusinessObjectsToChange.IsNullOrWhiteSpace())
			{
				foreach (var item in this.BusinessObjectsToChange.SplitStrings())
				{
					try
					{
						// Case-sensitive parse; unknown names throw and are caught below, while
						// numeric strings parse to the value with that number.
						var enumValue = (ElementMetierEnum)Enum.Parse(typeof(ElementMetierEnum), item);

						if (!whitelist.Contains(enumValue))
						{
							return new WorkflowResponse
							{
								Succeeded = false,
								UserFriendlyErrorMessage = $"The value '{item}' is not supported."
							};
						}
					}
					catch (Exception ex)
					{
						// The first unparsable entry ends validation with a failed response
						// holding the exception.
						return new WorkflowResponse
						{
							Error = ex,
							Succeeded = false,
							UserFriendlyErrorMessage = $"The value '{item}' is not a valid ElementMetierEnum."
						};
					}
				}
			}

			return base.Validate(context);
		}
	}
}
