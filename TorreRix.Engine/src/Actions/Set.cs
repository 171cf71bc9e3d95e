/*
 * Writes a value, after optional tag replacement, into a business object field of the current
 * frame or of the parent frame. Package references go through an API handler chosen by the
 * resolved destination. Other objects are set on the frame directly, and can optionally be merged
 * into a stored list. Overflow and format errors from the write become an OnFormatError workflow,
 * or a user message with an invalid sound. A non-blank value then triggers OnValueSetted, and its
 * response becomes the action's result.
 */
using TorreRix.Engine.Core.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using TorreRix.Engine.Tools;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core;
using TorreRix.Engine.RequestAndOperation;

namespace TorreRix.Engine.Actions
{
	[XmlRoot(Namespace = "", IsNullable = false)]
	public class Set : ProcessAction, IEntitySearchAction, IAuthenticationAction, IWaitScreenAction, IApiDestinationHolder
	{
		/// <summary>
		/// These defaults match the DefaultValue attributes, so a deserialized action with those
		/// attributes omitted behaves like a new one.
		/// </summary>
		public Set()
		{
			ReplaceTags = true;
			Api = RequestApiDestinationEnum.NotSet;
		}

		private delegate IWorkflowResponse ApiHandler(WorkflowContext pCtx, string pBusinessObjectValue, object pDataSource);

		/// <summary>
		/// Only DispatchMobile and DispatchWeb have a handler. Any other resolved destination,
		/// NotSet included, throws NotSupportedException below.
		/// </summary>
		private static readonly Dictionary<RequestApiDestinationEnum, ApiHandler> mDico = new Dictionary<RequestApiDestinationEnum, ApiHandler>
		{
			{ RequestApiDestinationEnum.DispatchMobile, MobileDispatchApis.SetColisReference },
			{ RequestApiDestinationEnum.DispatchWeb, WebDispatchApis.SetColisReference }
		};

		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			// NonDefini returns success before tag replacement, so OnValueSetted never runs in
			// that case.
			if (BusinessObject == ElementMetierEnum.NonDefini)
			{
				return new WorkflowResponse { Succeeded = true };
			}

			var valueToSet = ReplaceTags ? WorkflowEngine.ReplaceTagsInternal(context, Value, DataSource) : Value;

			// PreviousFrame can be null when there is no parent frame, and that case throws.
			var frame = UseParentContextInsteadOfCurrent ? context.PreviousFrame : context.GetCurrentFrame();

			if (frame == null)
			{
				throw new InvalidOperationException(FormattableString.Invariant($"No frame found to save the value of metier {BusinessObject} with context param useParentContextInsteadOfCurrent {UseParentContextInsteadOfCurrent}"));
			}

			// When DoNotChangeLocalData is true, nothing is stored, but OnValueSetted still runs
			// for a non-blank value.
			if (DoNotChangeLocalData == false)
			{
				IWorkflowResponse response;
				if (BusinessObject == ElementMetierEnum.ReferencesColis)
				{
					var apiToUse = ApiDestinationResolver.GetApiDestination(this, context);

					if (!mDico.ContainsKey(apiToUse))
						throw new NotSupportedException(apiToUse.ToString());

					response = mDico[apiToUse](context, valueToSet, DataSource);
				}
				else
				{
					if (this.AppendValueInList)
					{
						// The stored value is split into items and the new value is added only if
						// it is absent. For example, items A, B with value B stay A, B, while
						// value C gives A, B, C. A failed read is returned unchanged.
						var elmtRef = frame.GetValue(context, this.BusinessObject);
						if (!elmtRef.Succeeded)
						{
							return elmtRef;
						}
						else
						{
							var arrayRef = elmtRef.Data.ToInvariantString().SplitStrings();

							if (!arrayRef.Contains(valueToSet))
							{
								arrayRef.Add(valueToSet);
							}

							valueToSet = CollectionExtensions.JoinValues(arrayRef);
						}
					}
					response = frame.SetValue(context, BusinessObject, valueToSet, KeepEmptyElementsInValue);
				}
					
				if (response.Succeeded == false)
				{
					// ThrowCustomError receives the value after tag replacement and any append, so
					// the message shows what was actually written.
					return ThrowCustomError(response, context, valueToSet);
				}
			}

			// The workflow's response replaces this action's success response.
			if (!valueToSet.IsNullOrWhiteSpace() && !OnValueSetted.IsNullOrWhiteSpace())
			{
				return WorkflowEngine.Exec(this.OnValueSetted, context, DataSource);
			}

			return new WorkflowResponse { Succeeded = true };
		}

		/// <summary>
		/// OverflowException and FormatException are handled the same way and differ only in the
		/// message key. When OnFormatError is set, its response is returned only if
		/// ReturnThisResponseToCaller is true. Otherwise the original failed response falls through
		/// to the end. Other errors are returned as they are.
		/// </summary>
		private IWorkflowResponse ThrowCustomError(IWorkflowResponse response, WorkflowContext context, string value)
		{
			if (response.Error is OverflowException)
			{
				if (!OnFormatError.IsNullOrWhiteSpace())
				{
					var newResponse = WorkflowEngine.Exec(this.OnFormatError, context, DataSource);

					if (newResponse.ReturnThisResponseToCaller)
					{
						return newResponse;
					}
				}
				else
				{
					WorkflowEngine.PlatformSpecific.PlayInvalidSound(context);

					// The offending value is appended after a blank line so the user can see what
					// was refused.
					return new WorkflowResponse
					{
						Succeeded = false,
						UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation(SmsKeys.n_COLIS_TROP, context) + "\n\n" + value
					};
				}
			}
			else if (response.Error is FormatException)
			{
				if (!OnFormatError.IsNullOrWhiteSpace())
				{
					var newResponse = WorkflowEngine.Exec(this.OnFormatError, context, DataSource);

					if (newResponse.ReturnThisResponseToCaller)
					{
						return newResponse;
					}
				}
				else
				{
					WorkflowEngine.PlatformSpecific.PlayInvalidSound(context);

					return new WorkflowResponse
					{
						Succeeded = false,
						UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation(SmsKeys.FORMAT_INVALIDE, context) + "\n\n" + value
					};
				}
			}
			return response;
		}

		[XmlAttribute]
		public ElementMetierEnum BusinessObject { get; set; }

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeValue()
		{
			// Value is left out of the XML when it is null or empty.
			return !string.IsNullOrEmpty(Value);
		}

		[XmlAttribute]
		public string Value { get; set; }

		/// <summary>
		/// If set to true tags will be replaced before sending the value
		/// </summary>
		[XmlAttribute]
		[DefaultValue(true)]
		public bool ReplaceTags { get; set; }

		/// <summary>
		/// Used to call a workflow when value is setted if value is not empty
		/// </summary>
		[XmlAttribute]
		public string OnValueSetted { get; set; }

		/// <summary>
		/// Used to call a workflow when an exception is thrown
		/// </summary>
		[XmlAttribute]
		public string OnFormatError { get; set; }
		/// <summary>
		/// This behavior is needed for actions triggered from main menu for exemple
		/// </summary>
		[XmlAttribute]
		[DefaultValue(false)]
		public bool UseParentContextInsteadOfCurrent { get; set; }

		[XmlAttribute]
		[DefaultValue(false)]
		public bool KeepEmptyElementsInValue { get; set; }

		[XmlAttribute]
		[DefaultValue(false)]
		public bool AppendValueInList { get; set; }

		/// <summary>
		/// Used to retrieve the destination of the generated request of the action
		/// </summary>
		[XmlAttribute]
		[DefaultValue(RequestApiDestinationEnum.NotSet)]
		public RequestApiDestinationEnum Api { get; set; }
	}
}
