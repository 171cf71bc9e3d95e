/*
 * Workflow action that applies changes to packages through a destination-specific handler and adds
 * the returned entities to the workflow. RunCore resolves the API destination, picks the matching
 * handler from a static table, then on success passes the entities to Frame.AddEntities and stores
 * them on the current frame. Validate checks that every name listed in BusinessObjectsToChange
 * parses as an ElementMetierEnum member on a fixed whitelist before deferring to the base
 * validation. The settings are mapped to XML attributes for XmlSerializer.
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
	[XmlRoot("ApplyOnPackages", Namespace = "", IsNullable = false)]
	public sealed class ApplyOnPackages : ProcessAction, IPackageReference, IApiDestinationHolder, IExecutableAction, ISizeSettings
	{
		private RequestApiDestinationEnum _api;
		private string _businessObjectsToChange;
		private string _onFormatError;
		private string _packageId;
		private string _sizeUnitCode;
		private string _sizeUnitQuantity;
		private bool _isTotalSize;
		private bool _alwaysCreateOperation;

		/// <summary>
		/// Api starts as NotSet, matching its DefaultValue attribute, so XmlSerializer leaves that
		/// default out of the output.
		/// </summary>
		public ApplyOnPackages()
		{
			Api = RequestApiDestinationEnum.NotSet;
		}

		[System.ComponentModel.DefaultValue(RequestApiDestinationEnum.NotSet)]
		[XmlAttribute]
		public RequestApiDestinationEnum Api { get => _api; set => _api = value; }
		[XmlAttribute]
		public string BusinessObjectsToChange { get => _businessObjectsToChange; set => _businessObjectsToChange = value; }
		[XmlAttribute]
		public string OnFormatError { get => _onFormatError; set => _onFormatError = value; }
		[XmlAttribute]
		public string PackageId { get => _packageId; set => _packageId = value; }
		[XmlAttribute]
		public string SizeUnitCode { get => _sizeUnitCode; set => _sizeUnitCode = value; }
		[XmlAttribute]
		public string SizeUnitQuantity { get => _sizeUnitQuantity; set => _sizeUnitQuantity = value; }
		[System.ComponentModel.DefaultValue(false)]
		[XmlAttribute]
		public bool IsTotalSize { get => _isTotalSize; set => _isTotalSize = value; }
		[System.ComponentModel.DefaultValue(false)]
		[XmlAttribute]
		public bool AlwaysCreateOperation { get => _alwaysCreateOperation; set => _alwaysCreateOperation = value; }

		/// <summary>
		/// Signature shared by both handlers in the dispatch table; the action comes first, then
		/// the context.
		/// </summary>
		private delegate WorkflowResponse<IEntities> PackageInvokeHandler(ApplyOnPackages action, WorkflowContext context);

		/// <summary>
		/// Only DispatchWeb and DispatchMobile have handlers; RunCore rejects any other resolved
		/// destination.
		/// </summary>
		private static readonly Dictionary<RequestApiDestinationEnum, PackageInvokeHandler> mapDispatchType = new Dictionary<RequestApiDestinationEnum, PackageInvokeHandler>
		{
			{ RequestApiDestinationEnum.DispatchWeb, WebPackageApply.ApplyOnWebPackages },
			{ RequestApiDestinationEnum.DispatchMobile, MobilePackageApply.ApplyOnMobilePackages }
		};

		/// <summary>
		/// The thirteen ElementMetierEnum members that Validate accepts in BusinessObjectsToChange;
		/// any other parsed name fails validation.
		/// </summary>
		[JsonIgnore]
		[XmlIgnore]
		private static readonly List<ElementMetierEnum> whitelist = new List<ElementMetierEnum>
		{
			ElementMetierEnum.QuantiteDeColis,
			ElementMetierEnum.CodeABarres,
			ElementMetierEnum.AttributCodeABarres,
			ElementMetierEnum.ReferencesColis,
			ElementMetierEnum.QuantiteUniteEncombrement,
			ElementMetierEnum.AttributHauteur,
			ElementMetierEnum.AttributLongueur,
			ElementMetierEnum.AttributLargeur,
			ElementMetierEnum.LibelleTypeColis,
			ElementMetierEnum.AttributCodeColis,
			ElementMetierEnum.AttributColisReference1,
			ElementMetierEnum.AttributColisReference2,
			ElementMetierEnum.AttributColisReference3
		};

		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			Stopwatch stopwatch = null;
			// Timing runs only when the HardcoreSlowdownFinder diagnostic option is on; otherwise
			// stopwatch stays null and the finally block does nothing.
			if (context.Engine.Options.Diagnostic.HardcoreSlowdownFinder)
			{
				stopwatch = new Stopwatch();
				stopwatch.Start();
			}

			try
			{
				// The value looked up is the one the resolver returns from the action and the
				// context, not the Api property read directly.
				RequestApiDestinationEnum api = ApiDestinationResolver.GetApiDestination(this, context);
				// An unmapped destination, for example NotSet if the resolver returns it, throws
				// NotSupportedException carrying the enum name; the finally block still runs.
				if (!mapDispatchType.ContainsKey(api))
				{
					throw new System.NotSupportedException(api.ToString());
				}

				WorkflowResponse<IEntities> result = mapDispatchType[api].Invoke(this, context);
				// A failed call or one with no data is returned as is, so nothing is added to the
				// frame and the handler's error details reach the caller.
				if (!result.Succeeded || result.Data == null)
				{
					return result;
				}

				// Entities are handed to Frame.AddEntities before being stored on the current frame; keep
				// this order when changing the steps.
				Frame.AddEntities(context, result.Data, context.SendsOperationsImmediately);
				context.GetCurrentFrame().SetEntities(result.Data);

				// The success response carries no Data; the entities were already handed on above.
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

					// Only slow runs are logged: 300 ms is over the 250 ms threshold and yields
					// "Execution Time: ApplyOnPackages - 300 ms", while 250 ms or less logs
					// nothing.
					if (stopwatch.ElapsedMilliseconds > 250)
					{
						var msg = base.GetType().Name;
						LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, "Execution Time: {0} - {1} ms", msg, stopwatch.ElapsedMilliseconds), context);
					}
				}
			}
		}

		/// <summary>
		/// Compares each split entry to the enum's name with ordinal, case-sensitive string
		/// equality, so "codeabarres" does not match CodeABarres.
		/// </summary>
		internal bool MatchesBusinessObject(ElementMetierEnum element)
		{
			return this.BusinessObjectsToChange.SplitStrings().Any(a => a == element.ToString());
		}

		internal override IWorkflowResponse Validate(WorkflowContext context)
		{
			// An empty or whitespace list skips the whitelist check and goes straight to the base
			// validation.
			if (!this.BusinessObjectsToChange.IsNullOrWhiteSpace())
			{
				foreach (var item in this.BusinessObjectsToChange.SplitStrings())
				{
					try
					{
						// Enum.Parse here is case-sensitive and throws ArgumentException for
						// unknown names; a numeric string parses to that number's value and passes
						// only if it equals a whitelisted member.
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
						// Parse failures become a failed response that keeps the exception, so
						// Validate returns rather than throws; the loop stops at the first bad
						// entry.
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
