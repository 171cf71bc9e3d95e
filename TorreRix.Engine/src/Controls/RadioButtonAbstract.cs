/*
 * Abstract base for a radio-button flow control. Its settings are stored as XML attribute strings,
 * and each computed property builds a fresh workflow context and resolves tags in its string
 * through WorkflowEngine.ReplaceTagsInternal against DataSource. Subclasses supply the UI through
 * SetText, IsChecked, SetTooltip and SetCheckedState, which this base calls from InitControl,
 * UpdateAndRefresh, CallControlEvent and the write-only CheckedState and CurrentTooltip setters.
 * FillData writes Valeur into the business object through a Set action only when the checked state
 * matches AssignerLaValeurSiCoche. Check and IsDisplayable run business-object checks before
 * deferring to FlowControl.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Attributes;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using Newtonsoft.Json;

namespace TorreRix.Engine.Controls
{
    public abstract class RadioButtonAbstract : FlowControl, ICheckableControl, IXmlAttributedSettings, ITextControl,
        IGroupedControl, IUserInputControl, ITooltipControl, IWorkflowWritable,
        TorreRix.Engine.Interfaces.Controls.IHeightControl, IAutoWidth
    {
        /// <summary>
        /// Passed to the Set action as AppendValueInList when FillData writes Valeur.
        /// </summary>
        bool _appendBusinessObjectValues;

        [XmlAttribute]
        [DefaultValue(false)]
        public bool AppendBusinessObjectValues
        {
            get { return _appendBusinessObjectValues; }
            set { _appendBusinessObjectValues = value; }
        }

        /// <summary>
        /// Passed to the Set action as OnValueSetted when FillData writes Valeur.
        /// </summary>
        string _onControlValueValidated;

        [XmlAttribute]
        public string OnControlValueValidated
        {
            get { return _onControlValueValidated; }
            set { _onControlValueValidated = value; }
        }

        /// <summary>
        /// Passed to the Set action as OnFormatError when FillData writes Valeur.
        /// </summary>
        string _onControlValueFormatError;

        [XmlAttribute]
        public string OnControlValueFormatError
        {
            get { return _onControlValueFormatError; }
            set { _onControlValueFormatError = value; }
        }

        string _businessObjectValue;

        [XmlAttribute]
        public string BusinessObjectValue
        {
            get { return _businessObjectValue; }
            set { _businessObjectValue = value; }
        }

        /// <summary>
        /// Resolves tags in CouleurFond, then converts the result with ToNullableArgb using the
        /// same context.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        protected int? ComputedBackgroundColor
        {
            get
            {
                WorkflowContext workflowContext = CreateWorkflowContext();
                return StringExtensions.ToNullableArgb(
                    WorkflowEngine.ReplaceTagsInternal((IWorkflowContext)workflowContext, CouleurFond, DataSource),
                    workflowContext);
            }
        }

        string _backgroundColor;

        [XmlAttribute]
        public string CouleurFond
        {
            get { return _backgroundColor; }
            set { _backgroundColor = value; }
        }

        string _textColor;

        [XmlAttribute]
        public string CouleurTexte
        {
            get { return _textColor; }
            set { _textColor = value; }
        }

        string _text;

        [XmlAttribute]
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        string _value;

        [XmlAttribute]
        public string Valeur
        {
            get { return _value; }
            set { _value = value; }
        }

        int _fontSize;

        [XmlAttribute]
        public int FontSize
        {
            get { return _fontSize; }
            set { _fontSize = value; }
        }

        /// <summary>
        /// Chooses which checked state makes FillData write Valeur; the constructor sets it to
        /// true.
        /// </summary>
        bool _assignValueIfChecked;

        [XmlAttribute]
        public bool AssignerLaValeurSiCoche
        {
            get { return _assignValueIfChecked; }
            set { _assignValueIfChecked = value; }
        }

        /// <summary>
        /// Resolves tags in CouleurTexte and converts the result to ARGB, passing
        /// Theme.DefaultForegroundColor as the fallback.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        protected int TextColorArgb
        {
            get
            {
                WorkflowContext workflowContext = CreateWorkflowContext();
                return StringExtensions.HtmlToArgb(
                    WorkflowEngine.ReplaceTagsInternal((IWorkflowContext)workflowContext, CouleurTexte, DataSource),
                    workflowContext, Engine.Theme.DefaultForegroundColor);
            }
        }

        string _checked;

        [XmlAttribute]
        public string Checked
        {
            get { return _checked; }
            set { _checked = value; }
        }

        string _displayName;

        [XmlAttribute]
        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        string _tooltip;

        [XmlAttribute]
        public string Tooltip
        {
            get { return _tooltip; }
            set { _tooltip = value; }
        }

        /// <summary>
        /// Write-only: assigning forwards straight to the subclass's SetCheckedState, and the
        /// current state is read through IsChecked instead.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        [WorkflowControlPropertyWriteAccess(true)]
        public bool CheckedState { set { SetCheckedState(value); } }

        /// <summary>
        /// Write-only: assigning forwards to SetTooltip without tag resolution, unlike InitControl.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        [WorkflowControlPropertyWriteAccess(true)]
        internal string CurrentTooltip { set { SetTooltip(value); } }

        string _autoWidth;

        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string AutoWidth
        {
            get { return _autoWidth; }
            set { _autoWidth = value; }
        }

        /// <summary>
        /// A null AutoWidth returns false before any context is built; otherwise the resolved text
        /// goes to FlowBoolean.FromString with false as its fallback.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public bool ComputedAutoWidth
        {
            get
            {
                if (AutoWidth == null)
                    return false;

                WorkflowContext workflowContext = CreateWorkflowContext();

                return FlowBoolean.FromString(
                    WorkflowEngine.ReplaceTagsInternal((IWorkflowContext)workflowContext, AutoWidth, DataSource),
                    false);
            }
        }

        string _fixedHeight;

        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string FixedHeight
        {
            get { return _fixedHeight; }
            set { _fixedHeight = value; }
        }

        /// <summary>
        /// Unlike ComputedAutoWidth there is no null check here; the resolved FixedHeight string
        /// goes through FlowNumeric and its cast to int?.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public int? ComputedFixedHeight
        {
            get
            {
                WorkflowContext workflowContext = CreateWorkflowContext();

                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal((IWorkflowContext)workflowContext, FixedHeight, DataSource);
            }
        }

        string _heightPercent;

        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string HeightPercent
        {
            get { return _heightPercent; }
            set { _heightPercent = value; }
        }

        /// <summary>
        /// Resolved the same way as ComputedFixedHeight, from HeightPercent.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public int? ComputedHeightPercent
        {
            get
            {
                WorkflowContext workflowContext = CreateWorkflowContext();

                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal((IWorkflowContext)workflowContext, HeightPercent, DataSource);
            }
        }

        /// <summary>
        /// Always reports true; the setter discards any value.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public bool AutoHeight { get { return true; } set { } }

        /// <summary>
        /// These 5-pixel margins replace FlowControl's defaults through the two overrides below.
        /// </summary>
        private const int ControlMarginRight = 5;
        private const int ControlMarginLeft = 5;

        protected override int DefaultMarginRight { get { return ControlMarginRight; } }
        protected override int DefaultMarginLeft { get { return ControlMarginLeft; } }

        protected abstract void SetText(string text);
        protected abstract bool IsChecked();
        public abstract void SetTooltip(string tooltip);
        protected abstract void SetCheckedState(bool isChecked);

        /// <summary>
        /// Defaults: a checked button writes its value, and the font size is 9.
        /// </summary>
        protected RadioButtonAbstract()
        {
            AssignerLaValeurSiCoche = true;

            FontSize = 9;
        }

        /// <summary>
        /// Throws on a null context; otherwise returns Text with its tags resolved against
        /// DataSource.
        /// </summary>
        protected string GetTextToDisplay(WorkflowContext workflowContext)
        {
            if (workflowContext == null)
                throw new ArgumentNullException(nameof(workflowContext));

            return WorkflowEngine.ReplaceTagsInternal((IWorkflowContext)workflowContext, Text, DataSource);
        }

        /// <summary>
        /// The Set action runs only when the checked state agrees with AssignerLaValeurSiCoche. For
        /// example, with the default true, an unchecked button returns success and writes nothing.
        /// With false, a checked button is skipped, so Valeur is written only while it is
        /// unchecked.
        /// </summary>
        internal override IWorkflowResponse FillData(FillDataContext workflowContext)
        {
            if (AssignerLaValeurSiCoche)
            {
                if (!IsChecked())
                    return new WorkflowResponse { Succeeded = true };
            }
            else
            {
                if (IsChecked())
                    return new WorkflowResponse { Succeeded = true };
            }

            // The business object is looked up through BusinessObjectHelper, and the Set action's
            // response is returned as is.
            return new Set
                   {
                       BusinessObject = BusinessObjectHelper.GetBusinessObject(this, workflowContext),
                       Value = Valeur,
                       AppendValueInList = AppendBusinessObjectValues,
                       OnFormatError = OnControlValueFormatError,
                       OnValueSetted = OnControlValueValidated,
                       DataSource = DataSource
                   }
                .Do(workflowContext);
        }

        /// <summary>
        /// A failed business-object validation is returned at once, so the base checks run only
        /// after it succeeds.
        /// </summary>
        internal override IWorkflowResponse Check(WorkflowContext workflowContext)
        {
            IWorkflowResponse response = BusinessObjectHelper.ValidateBusinessObject(this);
            if (!response.Succeeded)
                return response;

            return base.Check(workflowContext);
        }

        /// <summary>
        /// The tooltip is applied only when the resolved text is not null or whitespace. A blank
        /// result leaves whatever tooltip the control already has.
        /// </summary>
        protected void InitControl(WorkflowContext workflowContext)
        {
            string tooltip = WorkflowEngine
                .ReplaceTagsInternal((IWorkflowContext)workflowContext, Tooltip, DataSource);
            if (!tooltip.IsNullOrWhiteSpace())
                SetTooltip(tooltip);
        }

        /// <summary>
        /// Hidden whenever BusinessObjectHelper says the business object is not displayable;
        /// otherwise the base class decides.
        /// </summary>
        internal override bool IsDisplayable(WorkflowContext workflowContext)
        {
            if (!BusinessObjectHelper.IsBusinessObjectDisplayable(this, workflowContext))
                return false;

            return base.IsDisplayable(workflowContext);
        }

        /// <summary>
        /// A disabled control ignores every event and returns a result carrying a null context
        /// instead of the current one.
        /// </summary>
        internal override WorkflowStateChangeResult CallControlEvent(ControlEventTypeEnum controlEventType, object parameter, WorkflowContext workflowContext)
        {
            if (!ControlEnabled)
                return new WorkflowStateChangeResult(null);

            switch (controlEventType)
            {
                // CheckedChange needs a non-null parameter, converts it with
                // FlowBoolean.FromObject, applies it through SetCheckedState and returns a result
                // carrying the context. Other event types go to the base class.
                case ControlEventTypeEnum.CheckedChange:
                {
                    if (parameter == null)
                        throw new ArgumentNullException(nameof(parameter));

                    bool newState = FlowBoolean.FromObject(parameter);
                    SetCheckedState(newState);
                    return new WorkflowStateChangeResult(workflowContext);
                }
            }

            return base.CallControlEvent(controlEventType, parameter, workflowContext);
        }

        /// <summary>
        /// The overload taking a list of view models is not supported by this control and always
        /// throws.
        /// </summary>
        internal override IWorkflowResponse FillData(FillDataContext workflowContext,
            IList viewModels)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The UpdateAndRefreshParameters argument is passed directly to GetTextToDisplay, which
        /// takes a WorkflowContext. The text is refreshed only while the control is visible, and
        /// success is returned either way.
        /// </summary>
        protected override IWorkflowResponse UpdateAndRefresh(UpdateAndRefreshParameters workflowContext)
        {
            if (ControlVisible)
            {
                SetText(GetTextToDisplay(workflowContext));
            }

            return new WorkflowResponse {Succeeded = true};
        }
    }
}
