/*
 * Defines the shared behaviour of a workflow check box, leaving subclasses to supply the drawing
 * through abstract text, tooltip and checked-state methods. Text, tooltip, colours, width and
 * height are held as attribute strings whose tags are resolved against the control's DataSource
 * each time they are read. A checked-state change from the UI flows through CallControlEvent into
 * SetCheckedState and then CheckedChange, which may run a sub-workflow. On data collection,
 * FillData writes ValeurVrai or ValeurFaux to the bound business object. The last resolved text is
 * cached so that refreshes redraw only when the text has changed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Attributes;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Interfaces.Controls;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorreRix.Engine.Controls
{
    public abstract class CheckBoxAbstract : FlowControl, ICheckableControl, IXmlAttributedSettings, ITextControl, IUserInputControl, IAutoWidth, IWorkflowWritable, ITooltipControl, IHeightControl
    {
        /// <summary>
        /// Last resolved label text, compared by UpdateAndRefresh to skip redundant SetText calls;
        /// null means nothing has been resolved since the last attach.
        /// </summary>
        [field: XmlIgnore, JsonIgnore]
        private string currentText;

        protected abstract void SetText(string text);

        protected abstract bool IsChecked();

        public abstract void SetTooltip(string tooltip);

        private const int ControlMarginRight = 5;
        private const int ControlMarginLeft = 5;

        /// <summary>
        /// Sets the default font size to match the DefaultValue attribute on FontSize, and fills
        /// the true and false values from StreamStateHolder so FillData has values to write even
        /// when the markup omits them.
        /// </summary>
        protected CheckBoxAbstract()
        {
            this.FontSize = 9;

            this.ValeurVrai = StreamStateHolder.GetString(-2037957593);
            this.ValeurFaux = StreamStateHolder.GetString(-2037943668);
        }

        internal override bool IsDisplayable(WorkflowContext workflowContext)
        {
            // The generic CanDisplay check runs first, and a false result short-circuits the base
            // visibility rules.
            if (!this.CanDisplay<CheckBoxAbstract>(workflowContext))
            {
                return false;
            }

            return base.IsDisplayable(workflowContext);
        }

        /// <summary>
        /// Resolves tags in Tooltip and applies the result only when it is not blank, so an empty
        /// or all-whitespace resolution leaves any existing tooltip untouched.
        /// </summary>
        protected void InitControl(WorkflowContext workflowContext)
        {
            string computed;
            computed = WorkflowEngine.ReplaceTagsInternal(workflowContext, this.Tooltip, this.DataSource);
            if (!computed.IsNullOrWhiteSpace())
            {
                // The testing hook is told about the text only when the raw tooltip contains an
                // unescaped opening brace, that is, when tag replacement could have changed it.
                if (workflowContext.Engine.TestingHook != null && StringExtensions.HasUnescapedOpenBrace(this.Tooltip))
                {
                    workflowContext.Engine.TestingHook.ControlText(this.Id, this.Tooltip, computed);
                }
                this.SetTooltip(computed);
            }
        }

        internal override void ResetInternalFlagsBeforeAttach(WorkflowContext workflowContext)
        {
            // Clearing the cache makes the next UpdateAndRefresh treat any non-null text as new
            // and push it to the control.
            this.currentText = null;
            base.ResetInternalFlagsBeforeAttach(workflowContext);
        }

        /// <summary>
        /// Resolves Text against DataSource, stores the result as the new cached text and returns
        /// it, so callers that compare against the cache must read the old value first.
        /// </summary>
        protected string GetTextToDisplay(WorkflowContext workflowContext)
        {
            if (workflowContext == null)
            {
                throw new ArgumentNullException(@"workflowContext");
            }

            this.currentText = WorkflowEngine.ReplaceTagsInternal(workflowContext, this.Text, this.DataSource);
            if (workflowContext.Engine.TestingHook != null)
            {
                if (StringExtensions.HasUnescapedOpenBrace(this.Text))
                {
                    workflowContext.Engine.TestingHook.ControlText(this.Id, this.Text, this.currentText);
                }
            }
            return this.currentText;
        }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext, IList viewModels)
        {
            throw new NotSupportedException();
        }

        [XmlAttribute]
        public string ActionCaseCochee { get; set; }

        [XmlAttribute]
        public string ActionCaseDecochee { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool AppendBusinessObjectValues { get; set; }

        [XmlAttribute]
        public string OnControlValueValidated { get; set; }

        [XmlAttribute]
        public string OnControlValueFormatError { get; set; }

        [XmlAttribute]
        public string BusinessObjectValue { get; set; }

        [XmlAttribute]
        public string Text { get; set; }

        [XmlAttribute]
        public string ValeurVrai { get; set; }

        [XmlAttribute]
        public string ValeurFaux { get; set; }

        [XmlAttribute]
        public string Checked { get; set; }

        [XmlAttribute]
        public string DisplayName { get; set; }

        [DefaultValue(9)]
        [XmlAttribute]
        public int FontSize { get; set; }

        [XmlAttribute]
        public string CouleurFond { get; set; }

        [XmlAttribute]
        public string CouleurTexte { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        public string AutoWidth { get; set; }

        /// <summary>
        /// A null AutoWidth returns false without building a context. Otherwise each read resolves
        /// tags again and parses the result with FlowBoolean.FromString.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public bool ComputedAutoWidth
        {
            get
            {
                if (this.AutoWidth == null)
                {
                    return false;
                }
                WorkflowContext workflowContext = this.CreateWorkflowContext();
                return (bool)FlowBoolean.FromString(WorkflowEngine.ReplaceTagsInternal(workflowContext, this.AutoWidth, this.DataSource), false);
            }
        }

        [XmlIgnore, JsonIgnore]
        public int TextColorArgb
        {
            // Resolves the CouleurTexte tags and converts the result through HtmlToArgb, passing
            // the theme's default foreground colour.
            get
            {
                WorkflowContext workflowContext = this.CreateWorkflowContext();
                return WorkflowEngine.ReplaceTagsInternal(workflowContext, this.CouleurTexte, this.DataSource).HtmlToArgb(workflowContext, this.Engine.Theme.DefaultForegroundColor);
            }
        }

        /// <summary>
        /// For a visible control, resolves the label and calls SetText only on a change; Handled is
        /// reported as false exactly when the text was redrawn. For example, after an attach the
        /// cache is null, Text resolving to "Accept" triggers SetText and Handled false, and a
        /// second refresh with the same result returns Handled true without redrawing.
        /// </summary>
        protected override IWorkflowResponse UpdateAndRefresh(UpdateAndRefreshParameters workflowContext)
        {
            string textToDisplay = default(string);
            if (!this.ControlVisible)
            {
                return base.UpdateAndRefresh(workflowContext);
            }
            bool refreshed = false;
            // The old cached value must be captured before GetTextToDisplay overwrites it.
            string previousText = this.currentText;
            string currentText = this.GetTextToDisplay(workflowContext);
            textToDisplay = currentText;
            if (previousText != textToDisplay)
            {
                this.SetText(textToDisplay);
                refreshed = true;
            }

            return new WorkflowResponse
            {
                Succeeded = true,
                Handled = !refreshed
            };
        }

        internal override WorkflowStateChangeResult CallControlEvent(ControlEventTypeEnum controlEventType, object parameter, WorkflowContext workflowContext)
        {
            // Only CheckedChange events are handled here; every other event type goes to the base
            // class.
            if (controlEventType == ControlEventTypeEnum.CheckedChange)
            {
                if (parameter == null)
                {
                    throw new ArgumentNullException("parameter");
                }
                // The visual state is updated before the actions run, so any sub-workflow started
                // by CheckedChange sees the new state.
                bool isChecked = (bool)FlowBoolean.FromObject(parameter);
                this.SetCheckedState(isChecked);
                return this.CheckedChange(isChecked);
            }

            return base.CallControlEvent(controlEventType, parameter, workflowContext);
        }

        /// <summary>
        /// Externally pushed values go through the same boolean conversion as UI events but only
        /// set the state; no ActionCaseCochee or ActionCaseDecochee is run.
        /// </summary>
        public override void UpdateCurrentValue(object currentValue)
        {
            this.SetCheckedState((bool)FlowBoolean.FromObject(currentValue));
        }

        protected abstract void SetCheckedState(bool isChecked);

        /// <summary>
        /// A disabled control returns a result with no context and runs nothing. Otherwise a fresh
        /// context with this control as Sender is built, and the sub-workflow for the new state
        /// runs only when its action name is not blank.
        /// </summary>
        protected WorkflowStateChangeResult CheckedChange(bool isChecked)
        {
            if (!this.ControlEnabled)
            {
                return new WorkflowStateChangeResult(null);
            }
            WorkflowContext workflowContext = this.CreateWorkflowContext();
            workflowContext.Sender = this;
            if (isChecked && !this.ActionCaseCochee.IsNullOrWhiteSpace())
            {
                // Each sub-workflow gets its own busy state carrying this control's DataSource.
                WorkflowStates.BusyState busyState = new WorkflowStates.BusyState(null);
                busyState.SetDataSource(this.DataSource);
                WorkflowStates.ExecuteSubWorkflow(this.ActionCaseCochee, this.AutoWaitScreen, this, workflowContext, busyState);
            }
            else if (!isChecked && !this.ActionCaseDecochee.IsNullOrWhiteSpace())
            {
                WorkflowStates.BusyState busyState = new WorkflowStates.BusyState(null);
                busyState.SetDataSource(this.DataSource);
                WorkflowStates.ExecuteSubWorkflow(this.ActionCaseDecochee, this.AutoWaitScreen, this, workflowContext, busyState);
            }
            return new WorkflowStateChangeResult(workflowContext);
        }

        /// <summary>
        /// A hidden control, or one whose validation fails, reports success without writing
        /// anything, so it never blocks the fill.
        /// </summary>
        internal override IWorkflowResponse FillData(FillDataContext workflowContext)
        {
            if (!this.ControlVisible || !this.ValidControlIfNeeded<CheckBoxAbstract>(workflowContext))
            {
                return new WorkflowResponse { Succeeded = true };
            }

            // Writes ValeurVrai when checked and ValeurFaux otherwise to the resolved business
            // object through a Set action, forwarding the validation and format-error callbacks.
            return new Set
            {
                BusinessObject = this.GetBusinessObject<CheckBoxAbstract>(workflowContext),
                Value = this.IsChecked() ? this.ValeurVrai : this.ValeurFaux,
                OnFormatError = this.OnControlValueFormatError,
                OnValueSetted = this.OnControlValueValidated,
                DataSource = this.DataSource,
                AppendValueInList = this.AppendBusinessObjectValues
            }.Do(workflowContext);
        }

        [JsonIgnore, XmlIgnore]
        public int? ComputedBackgroundColor
        {
            get
            {
                WorkflowContext workflowContext = this.CreateWorkflowContext();
                // Yields null rather than a colour when the resolved CouleurFond cannot be turned
                // into an ARGB value by ToNullableArgb.
                return StringExtensions.ToNullableArgb(WorkflowEngine.ReplaceTagsInternal(workflowContext, this.CouleurFond, this.DataSource), workflowContext);
            }
        }

        /// <summary>
        /// Write-only entry point for workflows to set the checked state directly; like
        /// UpdateCurrentValue, it runs no check or uncheck actions.
        /// </summary>
        [WorkflowControlPropertyWriteAccessAttribute(true)]
        [JsonIgnore, XmlIgnore]
        public bool CheckedState { set { this.SetCheckedState(value); } }

        [XmlAttribute]
        public string Tooltip { get; set; }

        /// <summary>
        /// Write-only route for workflows to set the tooltip directly, bypassing the tag resolution
        /// done in InitControl.
        /// </summary>
        [WorkflowControlPropertyWriteAccessAttribute(true)]
        [JsonIgnore, XmlIgnore]
        internal string CurrentTooltip
        {
            set { this.SetTooltip(value); }
        }

        #region IHeightControl Members

        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string FixedHeight { get; set; }

        [XmlIgnore, JsonIgnore]
        public int? ComputedFixedHeight
        {
            get
            {
                // Each read builds a new context, resolves FixedHeight and converts it through
                // FlowNumeric to a nullable int.
                WorkflowContext workflowContext = this.CreateWorkflowContext();
                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(workflowContext, this.FixedHeight, this.DataSource);
            }
        }

        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string HeightPercent { get; set; }

        [XmlIgnore, JsonIgnore]
        public int? ComputedHeightPercent
        {
            get
            {
                WorkflowContext workflowContext = this.CreateWorkflowContext();
                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(workflowContext, this.HeightPercent, this.DataSource);
            }
        }

        /// <summary>
        /// Height is always automatic for this control: the getter returns true and assignments
        /// have no effect.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public bool AutoHeight
        {
            get { return true; }
            set { }
        }
        #endregion

        /// <summary>
        /// Both margins are sealed at the class constants of 5, so subclasses cannot change the
        /// horizontal spacing.
        /// </summary>
        protected sealed override int DefaultMarginRight
        {
            get { return CheckBoxAbstract.ControlMarginRight; }
        }

        protected sealed override int DefaultMarginLeft
        {
            get { return CheckBoxAbstract.ControlMarginLeft; }
        }
    }
}
