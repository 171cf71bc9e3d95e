/*
 * Base class for autocomplete text controls: it turns typed text into suggestion queries,
 * remembers the selected text and value, and writes them into business objects. InitAutocompletion
 * applies the watermark, then runs the OnInitializeInitialItem actions, and only falls back to the
 * Initial* properties if those actions yield no item. CallControlEvent routes platform events.
 * Text changes query suggestions through QuerySuggestion and push them with SetSuggestion;
 * selections go through DoSelectedItemChanged, which records currentText and currentValue and runs
 * OnItemChanged. FillData reads the widget through GetUserInput, matches it against
 * lastSuggestions and writes text and value with Set actions; ResetInternalFlagsBeforeAttach
 * clears the cached state.
 */
using TorreRix.Engine.Actions;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Attributes;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces;
using TorreRix.Engine.Interfaces.Controls;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;

namespace TorreRix.Engine.Controls
{
	/// <summary>
	/// Subclasses supply the platform widget through the five abstract members; everything
	/// workflow-related (variable replacement, action execution, business object writes) stays in
	/// this class.
	/// </summary>
	public abstract class AutocompleteBaseAbstract : TextBoxBaseAbstract, IAutocompleteControl, IOptionalValueControl, IPlaceHolderControl
	{
		/// <summary>
		/// Last query suggestion items
		/// </summary>
		[JsonIgnore]
		[XmlIgnore]
		internal List<AutocompleteViewModel> lastSuggestions;

		/// <summary>
		/// Resolved Description last passed to SetWatermark, so UpdateAndRefresh only calls it
		/// again when the resolved text differs.
		/// </summary>
		[JsonIgnore]
		[XmlIgnore]
		private string lastWatermark;
		/// <summary>
		/// Text last pushed through InternalSetUserInput or seen by TextChanged; TextChanged
		/// compares against it to detect the moment the field is cleared.
		/// </summary>
		[JsonIgnore]
		[XmlIgnore]
		private string currentText;
		/// <summary>
		/// Value last pushed through InternalSetUserInput; DoSelectedItemChanged compares against
		/// it and ignores a selection whose value is unchanged.
		/// </summary>
		[JsonIgnore]
		[XmlIgnore]
		private string currentValue;

		protected abstract void SetUserInput(AutocompleteViewModel autocompleteViewModel);
		protected abstract IAutocompleteItem GetUserInput();
		protected abstract void SetWatermark(string text);
		protected abstract void SetSuggestion(List<AutocompleteViewModel> suggestions);
		/// <summary>
		/// TextChanged never passes null text (it substitutes an empty string) and treats a null
		/// result as an empty list.
		/// </summary>
		public abstract List<AutocompleteViewModel> QuerySuggestion(string text, WorkflowContext workflowContext);

		/// <summary>
		/// These defaults match the DefaultValue attributes on the properties below;
		/// BusinessObjectValue stays NonDefini so Check fails until a configuration sets it.
		/// </summary>
		protected AutocompleteBaseAbstract()
		{
			BusinessObjectValue = ElementMetierEnum.NonDefini;
			MinAutocompletionLength = 3;
			MaxSuggestion = 5;
			FontSize = 8;
		}

		/// <summary>
		/// Focus cannot be set on any autocomplete control through this path; the call always
		/// throws.
		/// </summary>
		protected internal override void SetFocus(WorkflowContext workflowContext)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Hidden controls ignore the input entirely. The cached text and value are updated before
		/// the platform hook runs.
		/// </summary>
		internal virtual void InternalSetUserInput(AutocompleteViewModel autocompleteViewModel, WorkflowContext workflowContext)
		{
			if (!ControlVisible)
				return;

			currentText = autocompleteViewModel.Text;
			currentValue = autocompleteViewModel.Value;

			SetUserInput(autocompleteViewModel);
		}

		/// <summary>
		/// Data is true only when the OnInitializeInitialItem actions produced exactly one item and
		/// it became CurrentObject; blank actions or any other outcome give Data false with
		/// success. If this is not an AutocompleteTextBoxAbstract, the as-cast yields null, which
		/// is installed as screen history and makes the single-item check below fail.
		/// </summary>
		private IWorkflowResponse<bool> InitFromAction(WorkflowContext workflowContext)
		{
			AutocompleteTextBoxAbstract asAutocompleteTextBoxAbstract = this as AutocompleteTextBoxAbstract;
			string onInitializeInitialItem = workflowContext.ReplaceVariables(OnInitializeInitialItem, DataSource);
			if (onInitializeInitialItem.IsNullOrWhiteSpace())
			{
				return new WorkflowResponse<bool>()
				{
					Succeeded = true,
					Data = false
				};
			}

			// The previous screen history is saved here and restored in finally, so the actions'
			// temporary history never leaks out, even when ExecuteActions throws.
			IDataSourceProxy previousScreenHistory = workflowContext.GetScreenHistory();
			try
			{
				workflowContext.SetScreenHistory((IDataSourceProxy)asAutocompleteTextBoxAbstract);

				// The actions run against a fresh iterator view model flagged for this DataSource.
				var viewmodel = new VirtualizedIteratorViewModel(workflowContext);
				ViewModelBase.SetViewModelFlags(workflowContext, viewmodel, DataSource);
				workflowContext.WorkflowEngine().ExecuteActions(onInitializeInitialItem, AutoWaitScreen, this, workflowContext, (ViewModelBase)viewmodel);

				// Set initial viewmodel is there is one item
				if (asAutocompleteTextBoxAbstract != null && workflowContext.GetScreenHistory() != null && workflowContext.GetScreenHistory().ViewModels.SafeListCountEquals(1))
				{
					asAutocompleteTextBoxAbstract.CurrentObject = workflowContext.GetScreenHistory().ViewModels[0];

					return new WorkflowResponse<bool>()
					{
						Succeeded = true,
						Data = true
					};
				}

				return new WorkflowResponse<bool>()
				{
					Succeeded = true,
					Data = false
				};
			}
			finally
			{
				workflowContext.SetScreenHistory(previousScreenHistory);
			}
		}

		/// <summary>
		/// The order is watermark, then action-driven initialisation, then static initial values; a
		/// blank resolved Description leaves any existing watermark in place.
		/// </summary>
		protected IWorkflowResponse InitAutocompletion(WorkflowContext workflowContext)
		{
			if (workflowContext == null)
				throw new ArgumentNullException("workflowContext");

			var watermark = workflowContext.ReplaceVariables(this.Description, DataSource);
			if (!watermark.IsNullOrWhiteSpace())
			{
				SetWatermark(watermark);
				this.lastWatermark = watermark;
			}

			var initFromActionresponse = InitFromAction(workflowContext);
			// A failed action response is passed on unchanged, and a successful one with an item
			// already set skips the Initial* properties.
			if (!initFromActionresponse.Succeeded || initFromActionresponse.Data)
				return initFromActionresponse;

			var initialValue = workflowContext.ReplaceVariables(this.InitialValue, DataSource);
			var initialText = workflowContext.ReplaceVariables(this.InitialText, DataSource);
			var initialSuggestionLabel = workflowContext.ReplaceVariables(this.InitialSuggestionLabel, DataSource);

			// The item is built if any one of the three resolved strings is non-blank; for
			// example, InitialText "Paris" with the other two blank still creates a view model
			// carrying a blank value and label.
			if (!ParsingTools.FirstNonBlank(new string[3] { initialValue, initialText, initialSuggestionLabel }).IsNullOrWhiteSpace())
			{
				var autocompleteViewModel = new AutocompleteViewModel(initialValue, initialText, initialSuggestionLabel);
				ViewModelBase.SetViewModelFlags(workflowContext, autocompleteViewModel, DataSource);
				InternalSetUserInput(autocompleteViewModel, workflowContext);
			}

			return new WorkflowResponse()
			{
				Succeeded = true,
			};
		}

		/// <summary>
		/// The parameter is an UpdateAndRefreshParameters despite its name. Handled is true when
		/// the watermark is blank or unchanged and false when a new watermark was just applied.
		/// Hidden controls defer entirely to the base implementation.
		/// </summary>
		protected override IWorkflowResponse UpdateAndRefresh(UpdateAndRefreshParameters workflowContext)
		{
			if (workflowContext == null)
				throw new ArgumentNullException("workflowContext");

			if (!ControlVisible)
				return base.UpdateAndRefresh(workflowContext);

			bool hasPlaceHolderChanged = false;
			var watermark = workflowContext.ReplaceVariables(this.Description, DataSource);
			if (!watermark.IsNullOrWhiteSpace())
			{
				if (watermark != lastWatermark)
				{
					this.lastWatermark = watermark;
					this.SetWatermark(watermark);
					hasPlaceHolderChanged = true;
				}
			}

			return new WorkflowResponse()
			{
				Succeeded = true,
				Handled = !hasPlaceHolderChanged
			};
		}

		private IWorkflowResponse MandatoryInputMissingHandling(WorkflowContext workflowContext)
		{
			// The localized "Input.Warning" text is formatted with the invariant culture, with the
			// control's user-friendly name as its first argument.
			return ShowDialog.ShowErrorDialog(workflowContext, string.Format((IFormatProvider)CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("Input.Warning", workflowContext), (object)this.GetUserFriendlyInputName(workflowContext)));
		}

		/// <summary>
		/// Only the single-control FillData overload below is supported; the list overload always
		/// throws.
		/// </summary>
		internal override IWorkflowResponse FillData(FillDataContext workflowContext, IList viewModels)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// When the widget reports no value, the typed entry is resolved against lastSuggestions.
		/// First it looks for a suggestion with the same Text, then for the SuggestionLabel matched
		/// against each suggestion's label, then its value, then its text. Example: a user types
		/// "Lyon" with no value, and a suggestion with Text "Lyon" exists; that suggestion, with
		/// its value, is returned. A non-null Value returns the raw input unchanged.
		/// </summary>
		private IAutocompleteItem GetAutocompleteItem()
		{
			var userAutocompleteItem = GetUserInput();

			// The text is stripped of forbidden characters in place, before any comparison below
			// uses it.
			userAutocompleteItem.Text = MiscTools.RemoveUserEntryForbiddenCharacters(userAutocompleteItem.Text);

			if (userAutocompleteItem.Value == null)
			{
				// A local copy makes every lookup below read the same list.
				var currentLastSuggestions = lastSuggestions;
				if (currentLastSuggestions.IsCollectionNullOrEmpty())
					return userAutocompleteItem;

				// A non-blank text with no match does not return here; it falls through to the
				// SuggestionLabel lookup.
				if (!userAutocompleteItem.Text.IsNullOrWhiteSpace())
				{
					IAutocompleteItem item = currentLastSuggestions.SafeFirstOrDefault(delegate (AutocompleteViewModel suggestion)
					{
						return suggestion.Text == userAutocompleteItem.Text;
					});
					if (item != null)
						return item;
				}

				if (!userAutocompleteItem.SuggestionLabel.IsNullOrWhiteSpace())
				{
					IAutocompleteItem item = currentLastSuggestions.SafeFirstOrDefault(delegate (AutocompleteViewModel suggestion)
					{
						return suggestion.SuggestionLabel == userAutocompleteItem.SuggestionLabel;
					}) ?? currentLastSuggestions.SafeFirstOrDefault(delegate (AutocompleteViewModel suggestion)
					{
						return suggestion.Value == userAutocompleteItem.SuggestionLabel;
					}) ?? currentLastSuggestions.SafeFirstOrDefault(delegate (AutocompleteViewModel suggestion)
					{
						return suggestion.Text == userAutocompleteItem.SuggestionLabel;
					}) ?? userAutocompleteItem;
					return item;
				}
			}

			return userAutocompleteItem;
		}

		/// <summary>
		/// Hidden controls report success without writing anything. The mandatory check is skipped
		/// when DisableInputValidity is set, so an empty entry is then written as is.
		/// </summary>
		internal override IWorkflowResponse FillData(FillDataContext workflowContext)
		{
			if (workflowContext == null)
				throw new ArgumentNullException("workflowContext");

			if (!ControlVisible)
				return new WorkflowResponse()
				{
					Succeeded = true
				};

			IAutocompleteItem autocompleteItem = GetAutocompleteItem();

			if (!workflowContext.DisableInputValidity)
			{
				if (this.ComputedMandatory && autocompleteItem.Text.IsNullOrWhiteSpace())
					return MandatoryInputMissingHandling(workflowContext);
			}

			return FillContext(autocompleteItem, workflowContext);
		}

		/// <summary>
		/// The text is written first, only when BusinessObjectText is configured, and a failed
		/// write stops before the value write. The value is always written to BusinessObjectValue,
		/// each write running its own OnValueSetted actions.
		/// </summary>
		protected virtual IWorkflowResponse FillContext(IAutocompleteItem autocompleteItem, WorkflowContext workflowContext)
		{
			if (BusinessObjectText != ElementMetierEnum.NonDefini)
			{
				IWorkflowResponse response = new Set()
				{
					BusinessObject = BusinessObjectText,
					Value = autocompleteItem.Text,
					DataSource = DataSource,
					OnValueSetted = OnControlTextValidated
				}.Do(workflowContext);
				if (!response.Succeeded)
					return response;
			}
			return new Set()
			{
				BusinessObject = BusinessObjectValue,
				Value = autocompleteItem.Value,
				DataSource = DataSource,
				OnValueSetted = OnControlValueValidated
			}.Do(workflowContext);
		}

		/// <summary>
		/// A plain IAutocompleteItem is wrapped into a flagged view model that keeps only Text and
		/// Value. A selection whose Value equals currentValue does nothing at all: the display is
		/// not updated and OnItemChanged does not run, even if the text differs.
		/// </summary>
		private WorkflowStateChangeResult DoSelectedItemChanged(IAutocompleteItem autocompleteItem, WorkflowContext workflowContext)
		{
			AutocompleteViewModel autocompleteViewModel = autocompleteItem as AutocompleteViewModel;
			if (autocompleteViewModel == null)
			{
				autocompleteViewModel = new AutocompleteViewModel()
				{
					Text = autocompleteItem.Text,
					Value = autocompleteItem.Value
				};
				ViewModelBase.SetViewModelFlags(workflowContext, autocompleteViewModel, DataSource);
			}

			if (currentValue == autocompleteViewModel.Value)
				return new WorkflowStateChangeResult(workflowContext);

			this.InternalSetUserInput(autocompleteViewModel, workflowContext);

			string codeToPerform = workflowContext.ReplaceVariables(OnItemChanged, DataSource);
			if (codeToPerform.IsNullOrWhiteSpace())
				return new WorkflowStateChangeResult(workflowContext);

			workflowContext.WorkflowEngine().ExecuteActions(codeToPerform, AutoWaitScreen, this, workflowContext, DataSource);
			return new WorkflowStateChangeResult(workflowContext);
		}

		/// <summary>
		/// Convenience entry point that builds a fresh workflow context from the control.
		/// </summary>
		protected internal WorkflowStateChangeResult DoSelectedItemChanged(IAutocompleteItem autocompleteItem)
		{
			return this.DoSelectedItemChanged(autocompleteItem, this.CreateWorkflowContext());
		}

		/// <summary>
		/// The parameter may be a view model, any IAutocompleteItem (only Text and Value are
		/// copied) or a JSON string. Null, other types and JSON that deserializes to null raise
		/// ArgumentException. Flags are set with a newly created context, not the caller's.
		/// </summary>
		protected AutocompleteViewModel GetItemViewModelFromObjectParameter(object parameter)
		{
			AutocompleteViewModel autocompleteViewModel = parameter as AutocompleteViewModel;
			if (autocompleteViewModel == null)
			{
				IAutocompleteItem item = parameter as IAutocompleteItem;
				if (item != null)
					autocompleteViewModel = new AutocompleteViewModel()
					{
						Text = item.Text,
						Value = item.Value
					};
				else
				{
					string stringParameter = parameter as string;
					if (stringParameter != null)
						autocompleteViewModel = JsonTools.Deserialize<AutocompleteViewModel>(stringParameter, this.CreateWorkflowContext());
				}
			}

			if (autocompleteViewModel == null)
				throw new ArgumentException("Object is not an AutocompleteViewModel");

			ViewModelBase.SetViewModelFlags(this.CreateWorkflowContext(), autocompleteViewModel, DataSource);

			return autocompleteViewModel;
		}

		/// <summary>
		/// For TextChanged, a non-string parameter arrives as null text.
		/// </summary>
		internal override WorkflowStateChangeResult CallControlEvent(ControlEventTypeEnum controlEventType, object parameter, WorkflowContext workflowContext)
		{
			switch (controlEventType)
			{
				case ControlEventTypeEnum.OpenDataList:
					return DoOpenDataList();
				case ControlEventTypeEnum.EnterKeyPressed:
					return DoEnterKey();
				case ControlEventTypeEnum.AutocompleteItemChanged:
					AutocompleteViewModel itemViewModel = GetItemViewModelFromObjectParameter(parameter);
					return DoSelectedItemChanged(itemViewModel, workflowContext);
				case ControlEventTypeEnum.TextChanged:
					return TextChanged(parameter as string);
				default:
					return base.CallControlEvent(controlEventType, parameter, workflowContext);
			}
		}

		/// <summary>
		/// Uses its own context with this control as Sender; without OnOpenedDatalistRequested
		/// actions, nothing runs.
		/// </summary>
		protected internal WorkflowStateChangeResult DoOpenDataList()
		{
			var workflowContext = CreateWorkflowContext();
			workflowContext.Sender = this;

			string onOpenedDatalistRequested = workflowContext.ReplaceVariables(OnOpenedDatalistRequested, DataSource);
			if (onOpenedDatalistRequested.IsNullOrWhiteSpace())
				return new WorkflowStateChangeResult(workflowContext);

			workflowContext.WorkflowEngine().ExecuteActions(onOpenedDatalistRequested, AutoWaitScreen, this, workflowContext, DataSource);
			return new WorkflowStateChangeResult(workflowContext);
		}

		protected internal WorkflowStateChangeResult DoEnterKey()
		{
			// This first context only serves the Windows Mobile check: when the form defines
			// OnScan there, Enter is left to the scan handling and nothing runs here.
			WorkflowContext workflowContext = new WorkflowContext()
			{
				Sender = this,
				Engine = this.Engine
			};

			try
			{
				if (workflowContext.Screen.Form != null && !workflowContext.Screen.Form.OnScan.IsNullOrWhiteSpace() && PlatformSpecificTools.IsWindowsMobile)
					return new WorkflowStateChangeResult(workflowContext);

				workflowContext = this.CreateWorkflowContext();
				workflowContext.Sender = this;
				string codeToPerform = workflowContext.ReplaceVariables(OnValidateKeyPressed, DataSource);
				if (codeToPerform.IsNullOrWhiteSpace())
					return new WorkflowStateChangeResult(workflowContext);

				IAutocompleteItem userInput = this.GetAutocompleteItem();
				// Unless EnabledValidateKeyIfEmpty is set, an empty entry does not run the
				// actions. The resolved item, not the raw widget input, becomes the actions' data.
				if (!this.EnabledValidateKeyIfEmpty && (userInput == null || userInput.Text.IsNullOrWhiteSpace()))
					return new WorkflowStateChangeResult(workflowContext);

				workflowContext.WorkflowEngine().ExecuteActions(codeToPerform, AutoWaitScreen, this, workflowContext, (object)userInput);
				return new WorkflowStateChangeResult(workflowContext);
			}
			catch (Exception ex)
			{
				((IPlatformSpecificLogger)WorkflowEngine.PlatformSpecific).LogError(workflowContext, "Error in DoEnterKey", ex);
			}

			return new WorkflowStateChangeResult(workflowContext);
		}

		/// <summary>
		/// Clearing the caches makes the next attach reapply the watermark, and stops
		/// DoSelectedItemChanged from comparing against a value left over from an earlier attach.
		/// </summary>
		internal override void ResetInternalFlagsBeforeAttach(WorkflowContext workflowContext)
		{
			lastWatermark = null;
			currentText = null;
			currentValue = null;

			base.ResetInternalFlagsBeforeAttach(workflowContext);
		}

		protected WorkflowStateChangeResult TextChanged(string text)
		{
			WorkflowContext workflowContext = CreateWorkflowContext();
			workflowContext.Sender = this;

			WorkflowStateChangeResult emptyChangeResult = null;

			try
			{
				// Clearing a previously filled field fires a selection change with an empty view
				// model, so OnItemChanged can react to the cleared selection; that result is the
				// one returned later.
				if (text.IsNullOrWhiteSpace() && !currentText.IsNullOrWhiteSpace())
				{
					this.currentText = text;
					AutocompleteViewModel emptyViewModel = new AutocompleteViewModel();
					ViewModelBase.SetViewModelFlags(workflowContext, emptyViewModel, DataSource);
					emptyChangeResult = this.DoSelectedItemChanged(emptyViewModel);
				}

				// Reassigned after the clear handling, because InternalSetUserInput inside it
				// overwrote currentText with the empty view model's text.
				currentText = text;

				// A zero or negative MinAutocompletionLength disables this gate. With the default
				// of 3, " ab " trims to length 2 and no query is made.
				if (MinAutocompletionLength > 0 && text.SafeTrim().Length < MinAutocompletionLength)
					return emptyChangeResult ?? new WorkflowStateChangeResult(workflowContext);

				if (!ControlVisible || !ControlEnabled)
					return new WorkflowStateChangeResult(workflowContext);

				List<AutocompleteViewModel> result = this.QuerySuggestion(text ?? string.Empty, workflowContext) ?? new List<AutocompleteViewModel>();
				// Without a RootControl the query still runs, but no suggestions are shown.
				if (RootControl != null)
				{
					// Truncation happens before duplicates are removed: with MaxSuggestion 5 and 8
					// results, the first 5 are kept, and if two of those are equal only 4 are
					// shown.
					if (result.Count > MaxSuggestion)
						result = result.GetRange(0, MaxSuggestion);

					// Visibility and enablement are checked again after the query, so a control
					// hidden or disabled in the meantime receives no suggestions.
					if (!ControlVisible || !ControlEnabled)
						return new WorkflowStateChangeResult(workflowContext);

					// Remove all doubloons
					SetSuggestion(result.Distinct().ToList());
				}

				return emptyChangeResult ?? new WorkflowStateChangeResult(workflowContext);
			}
			catch (Exception ex)
			{
				// Failures are logged only as warnings; any clear-selection result already
				// produced is still returned.
				LoggingTools.LogWarn("Error on text changed", ex, workflowContext);
			}

			return emptyChangeResult ?? new WorkflowStateChangeResult(workflowContext);
		}

		/// <summary>
		/// Configuration validation: BusinessObjectValue must be set and MaxSuggestion positive
		/// before the base checks run.
		/// </summary>
		internal override IWorkflowResponse Check(WorkflowContext workflowContext)
		{
			if (BusinessObjectValue == ElementMetierEnum.NonDefini)
				return new WorkflowResponse()
				{
					Succeeded = false,
					UserFriendlyErrorMessage = "BusinessObjectValue is mandatory"
				};

			if (MaxSuggestion <= 0)
				return new WorkflowResponse()
				{
					Succeeded = false,
					UserFriendlyErrorMessage = "MaxSuggestion must be gretater than zero"
				};

			return base.Check(workflowContext);
		}

		[XmlAttribute]
		public string OnItemChanged { get; set; }

		[XmlAttribute]
		public string OnOpenedDatalistRequested { get; set; }

		/// <summary>
		/// Action script run by InitAutocompletion; exactly one resulting view model becomes the
		/// initial item.
		/// </summary>
		[XmlAttribute]
		public string OnInitializeInitialItem { get; set; }

		/// <summary>
		/// Methode appel?e lors qu'une touche entree est saisi et l'autocompletion n'est pas ouvert (ou s'est ferm?e - cas comboboxex).
		/// </summary>
		[XmlAttribute]
		public string OnValidateKeyPressed { get; set; }

		[DefaultValue(false)]
		[XmlAttribute]
		public bool EnabledValidateKeyIfEmpty { get; set; }

		[XmlAttribute]
		public string OnControlValueValidated { get; set; }

		[XmlAttribute]
		public string OnControlTextValidated { get; set; }

		[XmlIgnore]
		[JsonIgnore]
		public bool IsFreeInputAllowed => (bool)FlowBoolean.FromString(CreateWorkflowContext().ReplaceVariables(AllowFreeEntry, this.DataSource));

		[XmlAttribute]
		public ElementMetierEnum BusinessObjectValue { get; set; }

		[XmlAttribute]
		public ElementMetierEnum BusinessObjectText { get; set; }

		[DefaultValue(5)]
		[XmlAttribute]
		public int MaxSuggestion { get; set; }

		[DefaultValue(3)]
		[XmlAttribute]
		public int MinAutocompletionLength { get; set; }

		[XmlAttribute]
		public string BackgroundColor { get; set; }

		[XmlAttribute]
		public string BorderColor { get; set; }

		[DefaultValue(8)]
		[XmlAttribute]
		public int FontSize { get; set; }

		[XmlAttribute]
		public string InitialValue { get; set; }

		[XmlAttribute]
		public string InitialText { get; set; }

		[XmlAttribute]
		public string InitialSuggestionLabel { get; set; }

		[XmlAttribute]
		public string AllowFreeEntry { get; set; }

		/// <summary>
		/// Null when the resolved BackgroundColor does not convert to an ARGB value, leaving the
		/// choice to the platform code.
		/// </summary>
		[JsonIgnore]
		[XmlIgnore]
		public int? ComputedBackgroundColor
		{
			get
			{
				WorkflowContext workflowContext = this.CreateWorkflowContext();
				return StringExtensions.ToNullableArgb(workflowContext.ReplaceVariables(this.BackgroundColor, this.DataSource), workflowContext);
			}
		}

		[JsonIgnore]
		[XmlIgnore]
		public int ComputedBorderColor
		{
			get
			{
				WorkflowContext workflowContext = this.CreateWorkflowContext();
				int? color = StringExtensions.ToNullableArgb(workflowContext.ReplaceVariables(this.BorderColor, this.DataSource), workflowContext);
				if (!color.HasValue)
					return WorkflowTheme.DefaultBorderColor;
				else
					return color.GetValueOrDefault();
			}
		}

		[WorkflowControlPropertyWriteAccess(true)]
		[JsonIgnore]
		[XmlIgnore]
		internal string CurrentText
		{
			set
			{
				this.InternalSetUserInput(new AutocompleteViewModel(value), this.CreateWorkflowContext());
			}
		}
	}
}
