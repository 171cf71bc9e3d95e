/*
 * Implements the shared behaviour of a text box control whose settings are stored as XML
 * attributes. It fills its text and placeholder from resolved initial values, runs tag-substituted
 * scripts when focus is lost, Enter is pressed or a barcode scan is launched, and writes the typed
 * text into a bound business object. Subclasses supply the actual widget through GetUserInput,
 * SetUserInput and SetWatermark, while currentUserInput and currentWatermark cache the last values
 * pushed so refreshes can tell whether anything changed. InitTextBox and ResetControl set both
 * values unconditionally, UpdateTextBox re-resolves them, and FillData validates the input before
 * a Set action stores it.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Attributes;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Generated;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.Profiles;
using TorreRix.Engine.Exceptions;
using TorreRix.Engine.Forms;
using TorreRix.Engine.Navigation;
using TorreRix.Engine.StandardControls;
using TorreRix.Engine.Tools;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Dynamic;
using TorreRix.Engine.Core.Dynamic;
using TorreRix.Engine.Core.Object;
using TorreRix.Engine.Interfaces.Controls;
using TorreRix.Engine.Metier;

namespace TorreRix.Engine.Controls {
    public abstract class TextBoxAbstract :
        TextBoxBaseAbstract,
        IXmlAttributedSettings,
        IAutoWidth,
        IResetableControl
    {
        /// <summary>
        /// Last text pushed to or read from the widget; UpdateTextBox compares against it to skip
        /// redundant SetUserInput calls, and ResetInternalFlagsBeforeAttach clears it to null.
        /// </summary>
        [JsonIgnore][XmlIgnore]
        private string currentUserInput;
        /// <summary>
        /// Last placeholder passed to SetWatermark, compared the same way as currentUserInput so an
        /// unchanged description is not pushed again.
        /// </summary>
        [JsonIgnore][XmlIgnore]
        private string currentWatermark;

        [XmlAttribute]
        [DefaultValue(false)]
        public bool Multiline { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool IgnoreEmptyValue { get; set; }

        /// <summary>
        /// Follows the ShouldSerialize{Property} convention recognised by XmlSerializer and
        /// Json.NET, so InitialText is written out only when it is neither null nor empty.
        /// </summary>
        public bool ShouldSerializeInitialText()
        {
            return !String.IsNullOrEmpty(InitialText);
        }

        /// <summary>
        /// Raw value handed to InitialValueResolver together with InitialTextInitializationType,
        /// which decides how it is interpreted.
        /// </summary>
        [XmlAttribute]
        public string InitialText { get; set; }

        [XmlAttribute]
        public string BusinessObjectValue { get; set; }

        [XmlAttribute]
        [DefaultValue(ElementMetierEnum.NonDefini)]
        public ElementMetierEnum BusinessObjectDescription { get; set; }

        /// <summary>
        /// Script text run by DoEnterKey after tag replacement; a blank result means Enter does
        /// nothing.
        /// </summary>
        [XmlAttribute]
        public string OnValidateKeyPressed { get; set; }

        /// <summary>
        /// Should key validation be enabled even if text box is empty ?
        /// Interesting in search screens.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool EnabledValidateKeyIfEmpty { get; set; }

        /// <summary>
        /// Forwarded to the Set action as OnValueSetted when FillContext stores the value.
        /// </summary>
        [XmlAttribute]
        public string OnControlValueValidated { get; set; }

        /// <summary>
        /// Forwarded to the Set action as OnFormatError.
        /// </summary>
        [XmlAttribute]
        public string OnControlValueFormatError { get; set; }

        /// <summary>
        /// Forwarded to the Set action as AppendValueInList.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AppendBusinessObjectValues { get; set; }

        [XmlAttribute]
        [DefaultValue(TypeInitialisationEnum.Libre)]
        public TypeInitialisationEnum InitialTextInitializationType { get; set; }

        [XmlAttribute]
        [DefaultValue(TypeInitialisationEnum.Libre)]
        public TypeInitialisationEnum DescriptionInitializationType { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool AllowScanUsingPhoto { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool ContinuousScan { get; set; }

        /// <summary>
        /// Passed with ContinuousScan to the ReadBarcode syscall in LaunchBarcodeScanning.
        /// </summary>
        [XmlAttribute]
        public string ScanLabel { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool ReplaceTags { get; set; }

        [XmlAttribute]
        [DefaultValue(FormatageTexteEnum.Normal)]
        public FormatageTexteEnum TextFormat { get; set; }

        /// <summary>
        /// Script run by DoFocusLost, with tags replaced against the value received from the
        /// focus-lost event.
        /// </summary>
        [XmlAttribute]
        public string OnLostFocus { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool HideInput { get; set; }

        /// <summary>
        /// Zero or a negative value disables truncation; a positive value cuts the input in
        /// FillContext.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(0)]
        public int MaxLength { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool SelectAllTextOnFocus { get; set; }

        [XmlAttribute]
        [DefaultValue(InputTypeEnum.None)]
        public InputTypeEnum InputMask { get; set; }

        /// <summary>
        /// Setting it updates the cache and the widget in one assignment, so a following
        /// UpdateTextBox sees no difference for that value.
        /// </summary>
        [XmlIgnore]
        [WorkflowControlPropertyWriteAccess(true)]
        [JsonIgnore]
        internal string CurrentText
        {
            set
            {
                this.SetUserInput(this.currentUserInput = value);
            }
        }

        /// <summary>
        /// Assigns the same values the DefaultValue attributes declare, so an instance whose
        /// defaults were omitted during serialization still ends up with those values.
        /// </summary>
        protected TextBoxAbstract()
        {
            this.InitialTextInitializationType = TypeInitialisationEnum.Libre;
            this.DescriptionInitializationType = TypeInitialisationEnum.Libre;

            this.TextFormat = FormatageTexteEnum.Normal;
        }

        /// <summary>
        /// Handles three event types here and passes every other one to the base class; for
        /// FocusLost a non-string parameter becomes null, which DoFocusLost turns into an empty
        /// string.
        /// </summary>
        internal override WorkflowStateChangeResult CallControlEvent(ControlEventTypeEnum controlEventType, object parameter, WorkflowContext workflowContext)
        {
            if (controlEventType == ControlEventTypeEnum.FocusLost)
                return this.DoFocusLost(parameter as string);

            if (controlEventType == ControlEventTypeEnum.EnterKeyPressed)
                return this.DoEnterKey();

            if (controlEventType == ControlEventTypeEnum.LaunchBarCode)
                return this.LaunchBarcodeScanning();
            
            return base.CallControlEvent(controlEventType, parameter, workflowContext);
        }

        protected internal WorkflowStateChangeResult DoEnterKey()
        {
            // This first context is built directly only to inspect the screen's form before
            // deciding whether to run anything.
            WorkflowContext context = new WorkflowContext() { Sender = this, Engine = this.Engine };

            try
            {
                // On Windows Mobile, when the form defines an OnScan script, Enter returns at once
                // and OnValidateKeyPressed is never evaluated.
                if (context.Screen.Form != null && !context.Screen.Form.OnScan.IsNullOrWhiteSpace() && PlatformSpecificTools.IsWindowsMobile)
                // if "Code barre" keypress (handled natively in WindowsMobile)
                {
                    return new WorkflowStateChangeResult(context);
                }
                else
                {
                    // Replaced by a context from CreateWorkflowContext, which is the one used for
                    // tag replacement and script execution.
                    context = this.CreateWorkflowContext();
                    context.Sender = this;

                    // The third argument here is DataSource, whereas DoFocusLost passes the
                    // focus-lost value in that position.
                    string scriptInstructions = WorkflowEngine.ReplaceTagsInternal(context, this.OnValidateKeyPressed, DataSource);

                    // Skips the script when it resolves to blank, or when the input is blank and
                    // EnabledValidateKeyIfEmpty is false; for example input "  " with the flag off
                    // returns without running anything.
                    if (scriptInstructions.IsNullOrWhiteSpace() || (!this.EnabledValidateKeyIfEmpty && this.GetUserInput().IsNullOrWhiteSpace()))
                    {
                        return new WorkflowStateChangeResult(context);
                    }

                    else
                    {
                        // Si il y a des traitements, il faut exécuter les traitements et reporter l'affichage de l'écran suivant
                        WorkflowStates.ExecuteScriptAsync(scriptInstructions, AutoWaitScreen, this, context, new WorkflowStates.BusyState(null)
                        {
                            EvaluateDataSource = this.DataSource
                        });

                        // The script has only been started, so the returned result does not
                        // reflect its outcome.
                        return new WorkflowStateChangeResult(context);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged rather than rethrown, and control falls through to return
                // a result built on the current context.
                WorkflowEngine.PlatformSpecific.LogError(context, ScriptTextConstants.ScriptErrorMessageTitle, ex);
            }

            return new WorkflowStateChangeResult(context);
        }

        internal override bool IsDisplayable(WorkflowContext workflowContext)
        {
            // Business object compliance is checked before the base rules, so a non-compliant
            // control is hidden regardless of them.
            if (!BusinessObjectHelper.IsMetierCompliant(this, workflowContext))
                return false;

            return base.IsDisplayable(workflowContext);
        }

        protected internal WorkflowStateChangeResult DoFocusLost(string value)
        {
            string scriptInstructions;
            WorkflowContext context = this.CreateWorkflowContext();
            context.Sender = this;

            try
            {
                // On auto-entry screens focus loss never triggers the OnLostFocus script.
                if (context.Screen.IsAutoEntry)
                {
                    return new WorkflowStateChangeResult(context);
                }
                else
                {
                    // A null value is replaced by an empty string before tag replacement.
                    scriptInstructions = WorkflowEngine.ReplaceTagsInternal(context, this.OnLostFocus, value ?? String.Empty);

                    if (scriptInstructions.IsNullOrWhiteSpace())
                    {
                        return new WorkflowStateChangeResult(context);
                    }
                    else
                    {
                        // No navigation should be triggered while screen is on autoentry
                        if (context.Screen.IsAutoEntry)
                        {
                            return new WorkflowStateChangeResult(context);
                        }

                        // Si il y a des traitements, il faut exécuter les traitements et reporter l'affichage de l'écran suivant
                        WorkflowStates.ExecuteScriptAsync(scriptInstructions, AutoWaitScreen, this, context, new WorkflowStates.BusyState(null)
                        {
                            EvaluateDataSource = this.DataSource
                        });

                        // As in DoEnterKey, the script runs asynchronously and this result is
                        // returned immediately.
                        return new WorkflowStateChangeResult(context);
                    }
                }
            }
            catch (Exception ex)
            {
                WorkflowEngine.PlatformSpecific.LogError(context, ScriptTextConstants.ScriptErrorMessageTitle, ex);
            }

            return new WorkflowStateChangeResult(context);
        }

        private IWorkflowResponse MandatoryInputMissingHandling(WorkflowContext workflowContext)
        {
            // The translated message template receives the control's user-friendly name as its
            // single placeholder.
            return Actions.ShowDialog.ShowErrorDialog(
                workflowContext,
                String.Format(
                    CultureInfo.InvariantCulture,
                    EmbeddedLocalization.GetTranslation("Le contenu du champ '{0}' est obligatoire.", workflowContext),
                    this.GetUserFriendlyInputName(workflowContext)));
        }

        protected WorkflowStateChangeResult LaunchBarcodeScanning()
        {
            WorkflowContext context = this.CreateWorkflowContext();
            
            // The platform check comes before Sender is set; when scanning is unavailable only an
            // info message is logged.
            if (!WorkflowEngine.PlatformSpecific.IsBarcodeScanningLaunchable())
            {
                LoggingTools.LogInfo("L'option \"Scanner un code barres en continu\" n'est pas disponible sur cette plateforme.", context);
                return new WorkflowStateChangeResult(context);
            }

            context.Sender = this;
            
            IWorkflowResponse workflowResponse = new Actions.Syscall()
            {
                Function = SystemFunctionEnum.ReadBarcode,
                ContinuousScan = this.ContinuousScan,
                ScanLabel = this.ScanLabel,
                DataSource = this.DataSource,
            }.Do(context);
            // A failed syscall is only logged; the returned result looks the same as on success.
            if (!workflowResponse.Succeeded)
                workflowResponse.LogAsError(context);
            return new WorkflowStateChangeResult(context);
        }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext)
        {
            // Not visible, cannot assign any value to BO
            if (!this.ControlVisible)
                return new WorkflowResponse()
                {
                    Succeeded = true
                };

            // On auto-entry screens a control bound to a barcode element writes nothing and
            // reports success.
            if (Extension.Any(this.GetBoundBusinessObject(workflowContext), new Enum[] { ElementMetierEnum.CodeABarres, ElementMetierEnum.AttributCodeABarres }) && workflowContext.Screen.IsAutoEntry)
                return new WorkflowResponse()
                {
                    Succeeded = true
                };

            // The widget text, with forbidden characters removed, becomes the cached input used by
            // the mandatory check and by FillContext.
            this.currentUserInput = this.GetUserInput().RemoveUserEntryForbiddenCharacters();

            // The mandatory check runs only when input validity is enabled; blank or whitespace
            // input on a mandatory control produces an error dialog instead of a Set.
            if (!workflowContext.DisableInputValidity)
            {
                // Validation
                if (this.ComputedMandatory && this.currentUserInput.IsNullOrWhiteSpace())
                {
                    return this.MandatoryInputMissingHandling(workflowContext);
                }
            }

            return this.FillContext(this.currentUserInput, workflowContext);
        }

        /// <summary>
        /// Truncates and validates the text, then calls the other FillContext overload, which
        /// differs only by argument order, to store it.
        /// </summary>
        private IWorkflowResponse FillContext(string initialText, FillDataContext workflowContext)
        {
            string modifiedText = initialText;

            // Truncation applies even when input validity is disabled; with MaxLength 5, "ABCDEFG"
            // becomes "ABCDE".
            if (MaxLength > 0)
            {
                if (modifiedText.SafeLength() > MaxLength)
                {
                    modifiedText = modifiedText.SafeLeft(MaxLength);
                }
            }


            if (!workflowContext.DisableInputValidity)
            {
                // For positive-integer format, a value that does not parse or is negative fails;
                // otherwise the parsed number, formatted with the invariant culture, replaces the
                // typed text.
                if (this.TextFormat == FormatageTexteEnum.EntierPositif)
                {
                    // Check that the value is positive integer

                    int? value = ParsingTools.ParseNullableInt32(modifiedText, canThrow: false, workflowContext: workflowContext);
                    if (value == null || value.Value < 0)
                    {
                        return new WorkflowResponse()
                        {
                            Succeeded = false,
                            IsNetworkError = true,
                            UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("Merci de vérifier la saisie (le montant doit être un entier positif).", workflowContext)
                        };
                    }

                    modifiedText = value.Value.ToString(CultureInfo.InvariantCulture);
                }

                // The barcode checks run only for controls bound to a barcode element and only for
                // non-blank text.
                if (Extension.Any(this.GetBoundBusinessObject(workflowContext), new Enum[] { ElementMetierEnum.CodeABarres, ElementMetierEnum.AttributCodeABarres }) && !modifiedText.IsNullOrWhiteSpace())
                {
                    // Removes only line feeds and carriage returns from both ends; spaces and
                    // inner characters are kept.
                    modifiedText = modifiedText.Trim(new [] { '\n', (char)13 } );

                    IWorkflowResponse<bool> dismissResult = HandlerRegistry4.DismissIfCancellationBarCode(modifiedText, workflowContext);
                    // Either an explicit instruction to return or a true result from the
                    // cancellation check ends the fill as a user error.
                    if (dismissResult.ReturnThisResponseToCaller || dismissResult.Data)
                        return new WorkflowResponse()
                        {
                            Succeeded = false,
                            IsUserError = true,
                            UserFriendlyErrorMessage = "Opération annulée"
                        };

                    // When the barcode is handled as a shortcut, the fill stops with a user error
                    // instead of storing the code.
                    if (FormBaseAbstract.TryHandleBarcodeShortcut(modifiedText, workflowContext))
                    {
                        return new WorkflowResponse()
                        {
                            Succeeded = false,
                            IsUserError = true,
                            UserFriendlyErrorMessage = "Impossible d'accéder au menu Technicien en mode Faire, session en cours non supprimée.\r\nPour accéder au menu veuillez vous déconnecter au préalable."
                        };
                    }
                }
            }

            return this.FillContext(workflowContext, modifiedText);
        }

        private IWorkflowResponse FillContext(WorkflowContext workflowContext, string text)
        {
            // With IgnoreEmptyValue set, blank text reports success and leaves the business object
            // untouched.
            if (this.IgnoreEmptyValue &&
                text.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse()
                {
                    Succeeded = true
                };
            }

            // The Set action receives the bound business object, the text, and the configured
            // callbacks, tag replacement, data source and append flag.
            Set action = new Set()
            {
                BusinessObject = this.GetBoundBusinessObject(workflowContext),
                Value = text,
                OnFormatError = this.OnControlValueFormatError,
                OnValueSetted = this.OnControlValueValidated,
                ReplaceTags = this.ReplaceTags,
                DataSource = this.DataSource,
                AppendValueInList = this.AppendBusinessObjectValues
            };

            IWorkflowResponse response = action.Do(workflowContext);

            return response;
        }

        internal override void ResetInternalFlagsBeforeAttach(WorkflowContext workflowContext)
        {
            // Clearing both caches makes the next UpdateTextBox treat any resolved value as a
            // change.
            this.currentUserInput = null;
            this.currentWatermark = null;

            base.ResetInternalFlagsBeforeAttach(workflowContext);
        }

        /// <summary>
        /// Resolves the initial text first and the description second; if the description fails,
        /// the text has already been pushed to the widget.
        /// </summary>
        protected IWorkflowResponse InitTextBox(WorkflowContext workflowContext)
        {
            String initialText, watermark;

            if (workflowContext == null)
                throw new ArgumentNullException("Context");

            IWorkflowResponse<String> resultWithInitialText = InitialValueResolver.CommonGetControlValueAsString(
                                                    workflowContext,
                                                    this.GetBoundBusinessObject(workflowContext),
                                                    this.InitialTextInitializationType,
                                                    this.InitialText,
                                                    this.DataSource);
            if (!resultWithInitialText.Succeeded)
                return resultWithInitialText;

            // Widget and cache receive the same value in one assignment, keeping them in step.
            this.SetUserInput(initialText = this.currentUserInput =  resultWithInitialText.Data);

            // The placeholder is resolved from BusinessObjectDescription and Description rather
            // than from the bound business object.
            IWorkflowResponse<String> resultWithWatermark = InitialValueResolver.CommonGetControlValueAsString(
                                                    workflowContext,
                                                    this.BusinessObjectDescription,
                                                    this.DescriptionInitializationType,
                                                    this.Description,
                                                    this.DataSource);
            if (!resultWithWatermark.Succeeded)
                return resultWithWatermark;
            SetWatermark(watermark = this.currentWatermark = resultWithWatermark.Data);

            return new WorkflowResponse()
            {
                Succeeded = true
            };
        }

        /// <summary>
        /// Returns the text currently shown by the concrete widget.
        /// </summary>
        protected abstract String GetUserInput();

        /// <summary>
        /// Shows the given text in the concrete widget; callers here keep currentUserInput in step.
        /// </summary>
        protected internal abstract void SetUserInput(String text);

        /// <summary>
        /// Shows the given placeholder text in the concrete widget.
        /// </summary>
        protected abstract void SetWatermark(String text);

        /// <summary>
        /// Resetting repeats full initialization, overwriting whatever the user typed.
        /// </summary>
        public IWorkflowResponse ResetControl(WorkflowContext workflowContext)
        {
            return this.InitTextBox(workflowContext);
        }

        /// <summary>
        /// Refreshes are handled entirely by UpdateTextBox.
        /// </summary>
        protected override IWorkflowResponse UpdateAndRefresh(UpdateAndRefreshParameters workflowContext)
        {
            return this.UpdateTextBox(workflowContext);
        }

        protected IWorkflowResponse UpdateTextBox(WorkflowContext workflowContext)
        {
            // Initial text
            String initialText;

            if (workflowContext == null)
                throw new ArgumentNullException("Context");

            // An invisible control returns Handled true without resolving either value.
            if (!ControlVisible)
                return new WorkflowResponse()
                {
                    Succeeded = true,
                    Handled = true
                };

            Boolean hasChangedState = false;
            // Text with the Libre initialization type is not re-resolved, so refreshing leaves
            // whatever is in the widget.
            if (this.InitialTextInitializationType != TypeInitialisationEnum.Libre)
            {
                var initialTextResult = InitialValueResolver.CommonGetControlValueAsString(
                                                    workflowContext,
                                                    this.GetBoundBusinessObject(workflowContext),
                                                    this.InitialTextInitializationType,
                                                    this.InitialText,
                                                    this.DataSource);
                if (!initialTextResult.Succeeded)
                    return initialTextResult;

                // Compares against the cache, not the widget, so text typed since the last set is
                // overwritten only when the resolved value itself differs from the cache.
                if (this.currentUserInput != initialTextResult.Data)
                {
                    this.SetUserInput(initialText = this.currentUserInput = initialTextResult.Data);
                    hasChangedState = true;
                }
            }

            String watermark;
            // Description
            IWorkflowResponse<String> getValueResult = InitialValueResolver.CommonGetControlValueAsString(
                workflowContext,
                this.BusinessObjectDescription,
                this.DescriptionInitializationType,
                this.Description,
                this.DataSource);
            if (!getValueResult.Succeeded)
                return getValueResult;
            // The description is re-resolved on every visible refresh, whatever its initialization
            // type.
            if (this.currentWatermark != getValueResult.Data)
            {
                this.SetWatermark(watermark = this.currentWatermark = getValueResult.Data);
                hasChangedState = true;
            }

            // Handled is true only when neither the text nor the placeholder changed; a new
            // placeholder alone makes it false.
            return new WorkflowResponse()
            {
                Succeeded = true,
                Handled = !hasChangedState
            };
        }

        internal override IWorkflowResponse Check(WorkflowContext workflowContext)
        {
            // Control: "watermark" (description) can't be embedded if no metier is given
            if (this.DescriptionInitializationType == TypeInitialisationEnum.NomObjetMetier && this.BusinessObjectDescription == ElementMetierEnum.NonDefini)
            {
                return new WorkflowResponse()
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = "Le texte du placeholder ne peut être embarqué car aucune valeur métier n'est renseignée."
                };
            }

            // After the placeholder rule, binding compliance is checked, and only then the base
            // checks.
            IWorkflowResponse result = this.CheckMandatoryBindedBusinessObjectCompliant();
            if (!result.Succeeded)
                return result;

            return base.Check(workflowContext);
        }

        /// <summary>
        /// Raw expression evaluated by ComputedAutoWidth; it can contain tags.
        /// </summary>
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string AutoWidth { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public bool ComputedAutoWidth
        {
            get
            {
                // Null means no auto width; any other value is tag-replaced and parsed, with
                // FlowBoolean.False passed as the fallback.
                if (AutoWidth == null)
                    return false;

                // Variable
                WorkflowContext context = CreateWorkflowContext();
                return FlowBoolean.FromString(WorkflowEngine.ReplaceTagsInternal(context, AutoWidth, DataSource), FlowBoolean.False);
            }
        }
    }
}
