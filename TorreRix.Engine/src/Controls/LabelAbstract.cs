/*
 * Defines the shared base for label-like flow controls: it resolves the text to show, reacts to
 * click and double-click, and turns string attributes that may contain tags into computed layout
 * and colour values. Text goes through GetTextToDisplay, which prefers a text forced through
 * CurrentText and otherwise asks InitialValueResolver, caching each successful result in lastText.
 * UpdateAndRefresh compares against that cache to skip unchanged text, and under some conditions
 * it asks for a form reload instead of updating in place, when visibility or height would change.
 * A click can first write ValueOnClick into a business object through a Set action, then runs the
 * OnClick rule. Derived classes do the actual rendering through SetLabel, SetTooltip and
 * SetTextColor.
 */
using TorreRix.Engine.Actions;
using TorreRix.Engine.ControlActions.Interfaces;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Attributes;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.DataAccess;
using TorreRix.Engine.Interfaces.Controls;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;

namespace TorreRix.Engine.Controls
{
  /// <summary>
  /// Unified class for controls TextBlock, DynamicTextBlock and ImageLabel.
  /// </summary>
  /// <remarks>
  /// <para>This class has a TextInitializationType property to specify how the control is initialized:</para>
  /// <para> - with text from a business object</para>
  /// <para> - with text from a datastore</para>
  /// <para> - with a plain text</para></remarks>
  public abstract class LabelAbstract : FlowControl, IInlineControl, IAutoWidth, ITextControl, IHeightControl, ITooltipControl, IWidthControl, IHoverBackgroundColorControl, IBackgroundColorControl, IRoundedControl, IClickable
  {
    /// <summary>
    /// Text most recently resolved by GetTextToDisplay or pushed through CurrentText.
    /// UpdateAndRefresh reads it before resolving again, to detect that nothing changed.
    /// ResetInternalFlagsBeforeAttach clears it.
    /// </summary>
    [XmlIgnore]
    [JsonIgnore]
    private string lastText;
    /// <summary>
    /// While non-null, this replaces the resolved text in GetTextToDisplay. An empty string still
    /// counts as forced; only null lets normal resolution run.
    /// </summary>
    [XmlIgnore]
    [JsonIgnore]
    private string forcedText;

    /// <summary>
    /// These defaults match the DefaultValue attributes on the properties, so an attribute left out
    /// of the serialized form because it equals its default comes back with the same value.
    /// </summary>
    protected LabelAbstract()
    {
      this.BusinessObjectText = ElementMetierEnum.NonDefini;
      this.TextInitializationType = TypeInitialisationEnum.Libre;
      this.HorizontalTextAlignment = AlignementHorizontalEnum.Centre;
      this.FontSize = 9;
    }

    /// <summary>
    /// Labels load no data, so filling always succeeds at once.
    /// </summary>
    internal override TorreRix.Engine.Core.Interfaces.IWorkflowResponse FillData(
      FlowControl.FillDataContext workflowContext)
    {
      return (TorreRix.Engine.Core.Interfaces.IWorkflowResponse) new WorkflowResponse()
      {
        Succeeded = (FlowBoolean) true
      };
    }

    /// <summary>
    /// List-based filling does not apply to labels and always throws.
    /// </summary>
    internal override TorreRix.Engine.Core.Interfaces.IWorkflowResponse FillData(
      FlowControl.FillDataContext workflowContext,
      IList viewModels)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Click and double-click go to this class's handlers; every other event type goes to the base
    /// class.
    /// </summary>
    internal override WorkflowStateChangeResult CallControlEvent(
      ControlEventTypeEnum controlEventType,
      object parameter,
      WorkflowContext workflowContext)
    {
      switch (controlEventType)
      {
        case ControlEventTypeEnum.Click:
          return this.DoClick();
        case ControlEventTypeEnum.DoubleClick:
          return this.DoDoubleClick();
        default:
          return base.CallControlEvent(controlEventType, parameter, workflowContext);
      }
    }

    public WorkflowStateChangeResult DoClick()
    {
      // A disabled control runs nothing and returns a result with a null context.
      if (!this.ControlEnabled)
        return new WorkflowStateChangeResult((WorkflowContext) null);
      FlowControl.FillDataContext workflowContext = new FlowControl.FillDataContext(this.CreateWorkflowContext())
      {
        Sender = (FlowControl) this
      };
      // BusinessObjectOnClick takes precedence over BusinessObjectText. For example, if
      // BusinessObjectOnClick is NonDefini and BusinessObjectText names an object, that text
      // object receives ValueOnClick.
      ElementMetierEnum buisnessObject = this.BusinessObjectOnClick != ElementMetierEnum.NonDefini ? this.BusinessObjectOnClick : this.BusinessObjectText;
      // The Set action runs only when there is both a target object and a non-empty ValueOnClick.
      if (buisnessObject != ElementMetierEnum.NonDefini && !string.IsNullOrEmpty(this.ValueOnClick))
      {
        TorreRix.Engine.Core.Interfaces.IWorkflowResponse response = (TorreRix.Engine.Core.Interfaces.IWorkflowResponse) new Set()
        {
          BusinessObject = buisnessObject,
          Value = this.ValueOnClick,
          DataSource = this.DataSource
        }.Do((IWorkflowContext) workflowContext);
        // If the Set fails, the error is logged and shown, and the OnClick rule is skipped.
        if (!response.Succeeded)
        {
          response.LogAsError((IWorkflowContext) workflowContext);
          ShowDialog.ShowErrorDialog((WorkflowContext) workflowContext, response.GetErrorMessage((IWorkflowContext) workflowContext), this.DataSource);
          return new WorkflowStateChangeResult((FlowControl.FillDataContext) workflowContext);
        }
      }
      // The rule runs against the data source chosen by GetDataSourceOnClick, so
      // DataSourcePathOnClick can redirect it from DataSource.
      this.FillAndExecuteFromUserInterface(false, this.OnClick, workflowContext, this.GetDataSourceOnClick((WorkflowContext) workflowContext));
      return new WorkflowStateChangeResult((FlowControl.FillDataContext) workflowContext);
    }

    public WorkflowStateChangeResult DoDoubleClick()
    {
      if (!this.ControlEnabled)
        return new WorkflowStateChangeResult((WorkflowContext) null);
      // Unlike DoClick, this sets no Sender on the context and runs no Set action before the rule.
      FlowControl.FillDataContext workflowContext = new FlowControl.FillDataContext(this.CreateWorkflowContext());
      // If OnDoubleClick is blank, nothing runs. In debug mode the author is told the rule is
      // empty, with the form name and data source formatted into the message.
      if (!this.OnDoubleClick.IsNullOrWhiteSpace())
      {
        this.FillAndExecuteFromUserInterface(false, this.OnDoubleClick, workflowContext, this.GetDataSourceOnClick((WorkflowContext) workflowContext));
      }
      else if (this.Engine.Options.Diagnostic.Debug)
      {
        ShowDialog.ShowInfoMessage((WorkflowContext) workflowContext, string.Format((IFormatProvider) CultureInfo.InvariantCulture, FlowErrorLocalization.RuleEmpty, new object[2]
        {
          (object) workflowContext.Screen.FormName,
          this.DataSource
        }), this.DataSource);
      }
      return new WorkflowStateChangeResult((FlowControl.FillDataContext) workflowContext);
    }

    protected override TorreRix.Engine.Core.Interfaces.IWorkflowResponse UpdateAndRefresh(
      FlowControl.UpdateAndRefreshParameters workflowContext)
    {
      // The height is captured before SetLabel runs, so the check after rendering can tell whether
      // the new text resized the control.
      int controlHeight = this.ControlHeight;
      // lastText must be read before GetTextToDisplay runs, because that call overwrites it with
      // the new result.
      string str = this.lastText;
      TorreRix.Engine.Core.Interfaces.IWorkflowResponse<string> textToDisplay = this.GetTextToDisplay((WorkflowContext) workflowContext);
      if (!textToDisplay.Succeeded)
        return (TorreRix.Engine.Core.Interfaces.IWorkflowResponse) textToDisplay;
      // When the text is unchanged, the result is marked Handled and no rendering takes place.
      if (str == textToDisplay.Data)
        return (TorreRix.Engine.Core.Interfaces.IWorkflowResponse) new WorkflowResponse()
        {
          Succeeded = (FlowBoolean) true,
          Handled = (FlowBoolean) true
        };
      // The control should be visible when it is displayable and its text is non-empty. If that
      // differs from ControlVisible outside data filling, and platform-specific updates are not in
      // use, the whole form reloads. For example, text going from "abc" to "" on a visible label
      // forces a reload.
      if (!workflowContext.Screen.IsFillingData && !WorkflowEngine.PlatformSpecific.UsePlateformSpecificControlUpdate() && (this.IsDisplayable((WorkflowContext) workflowContext) && !string.IsNullOrEmpty(textToDisplay.Data)) != this.ControlVisible)
        return (TorreRix.Engine.Core.Interfaces.IWorkflowResponse) new WorkflowResponse()
        {
          Succeeded = (FlowBoolean) true,
          ReloadCurrentForm = (FlowBoolean) true,
          StopUserInterface = (FlowBoolean) true
        };
      // A hidden control is not rendered, but lastText already holds the new text, so a later
      // update with the same text is treated as unchanged.
      if (this.ControlVisible)
      {
        // The testing hook is told only when the raw Text contains an unescaped opening brace. It
        // receives the template together with its resolved value.
        if (workflowContext.Engine.TestingHook != null && StringExtensions.HasUnescapedOpenBrace(this.Text))
          workflowContext.Engine.TestingHook.ControlText(this.Id, this.Text, textToDisplay.Data);
        this.SetLabel(textToDisplay.Data);
      }
      // A height change after rendering also reloads the form, except inside a magical container,
      // during data filling, or when platform-specific updates are used.
      if (!workflowContext.Screen.IsFillingData && !WorkflowEngine.PlatformSpecific.UsePlateformSpecificControlUpdate() && !this.IsInsideMagicalContainer && this.ControlHeight != controlHeight)
        return (TorreRix.Engine.Core.Interfaces.IWorkflowResponse) new WorkflowResponse()
        {
          Succeeded = (FlowBoolean) true,
          ReloadCurrentForm = (FlowBoolean) true,
          StopUserInterface = (FlowBoolean) true
        };
      return (TorreRix.Engine.Core.Interfaces.IWorkflowResponse) new WorkflowResponse()
      {
        Succeeded = (FlowBoolean) true
      };
    }

    protected void InitControl(WorkflowContext workflowContext)
    {
      // Tags in the tooltip are replaced against DataSource. A blank result leaves any existing
      // tooltip untouched.
      string tooltip = WorkflowEngine.ReplaceTagsInternal((IWorkflowContext) workflowContext, this.Tooltip, this.DataSource);
      if (tooltip.IsNullOrWhiteSpace())
        return;
      this.SetTooltip(tooltip);
    }

    public abstract void SetTooltip(string tooltip);

    /// <summary>
    /// UpdateAndRefresh compares ControlHeight after this call, so an implementation that resizes
    /// the control causes a form reload.
    /// </summary>
    protected internal abstract void SetLabel(string text);

    protected abstract void SetTextColor(int color);

    internal override void ResetInternalFlagsBeforeAttach(
      WorkflowContext workflowContext)
    {
      // Both caches are dropped so that a re-attached control resolves its text again and loses
      // any forced text.
      this.lastText = null;
      this.forcedText = null;
      base.ResetInternalFlagsBeforeAttach(workflowContext);
    }

    public TorreRix.Engine.Core.Interfaces.IWorkflowResponse<string> GetTextToDisplay(
      WorkflowContext workflowContext)
    {
      if (workflowContext == null)
        throw new ArgumentNullException(nameof (workflowContext));
      // Forced text returns early and does not touch lastText, because the CurrentText setter
      // already keeps lastText in step.
      if (this.forcedText != null)
        return (TorreRix.Engine.Core.Interfaces.IWorkflowResponse<string>) new WorkflowResponse<string>()
        {
          Succeeded = (FlowBoolean) true,
          Data = this.forcedText
        };
      // A failed resolution leaves lastText unchanged and returns the failure to the caller.
      TorreRix.Engine.Core.Interfaces.IWorkflowResponse<string> textToDisplay = InitialValueResolver.GetTextToDisplay(workflowContext, this.BusinessObjectText, this.TextInitializationType, this.Text, this.DataSource);
      if (textToDisplay.Succeeded)
        this.lastText = textToDisplay.Data;
      return textToDisplay;
    }

    internal override TorreRix.Engine.Core.Interfaces.IWorkflowResponse Check(
      WorkflowContext workflowContext)
    {
      // A label may define a click rule or a double-click rule, not both.
      if (!this.OnClick.IsNullOrWhiteSpace() && !this.OnDoubleClick.IsNullOrWhiteSpace())
        return (TorreRix.Engine.Core.Interfaces.IWorkflowResponse) new WorkflowResponse()
        {
          Succeeded = (FlowBoolean) false,
          UserFriendlyErrorMessage = FlowErrorLocalization.OnClickNonImplementeOnDoubleClick
        };
      // The NomObjetMetier initialization needs a business object to read from; NonDefini here is
      // rejected before the base checks run.
      if (this.TextInitializationType == TypeInitialisationEnum.NomObjetMetier && this.BusinessObjectText == ElementMetierEnum.NonDefini)
        return (TorreRix.Engine.Core.Interfaces.IWorkflowResponse) new WorkflowResponse()
        {
          Succeeded = (FlowBoolean) false,
          UserFriendlyErrorMessage = FlowErrorLocalization.LabelDefinitionIncorrect
        };
      return base.Check(workflowContext);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [XmlAttribute]
    public string DataSourcePathOnClick { get; set; }

    /// <summary>
    /// With a blank path the plain DataSource is used; otherwise the path is resolved relative to
    /// DataSource.
    /// </summary>
    private object GetDataSourceOnClick(
      WorkflowContext workflowContext)
    {
      if (this.DataSourcePathOnClick.IsNullOrWhiteSpace())
        return this.DataSource;
      return DelimiterTables.ResolvePath(this.DataSource, this.DataSourcePathOnClick, workflowContext);
    }

    /// <summary>
    /// Raw attribute that may contain tags. ComputedUnderlined evaluates it again on each read.
    /// </summary>
    [XmlAttribute]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string Underlined { get; set; }

    /// <summary>
    /// display underlined if property is true.
    /// </summary>
    [XmlIgnore]
    [JsonIgnore]
    public bool ComputedUnderlined => this.Underlined != null && (bool) FlowBoolean.FromString(WorkflowEngine.ReplaceTagsInternal((IWorkflowContext) this.CreateWorkflowContext(), this.Underlined, this.DataSource), FlowBoolean.False);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [XmlAttribute]
    public string Bold { get; set; }

    /// <summary>
    /// A null Bold gives false without building a context. Otherwise tags are replaced and the
    /// result is parsed as a FlowBoolean, with FlowBoolean.False passed as the default.
    /// </summary>
    [XmlIgnore]
    [JsonIgnore]
    public bool ComputedBold => this.Bold != null && (bool) FlowBoolean.FromString(WorkflowEngine.ReplaceTagsInternal((IWorkflowContext) this.CreateWorkflowContext(), this.Bold, this.DataSource), FlowBoolean.False);

    /// <summary>
    /// Click event.
    /// </summary>
    /// <remarks>
    /// <para>If BusinessObjectOnClick (or else BusinessObjectText) is set and ValueOnClick is not empty, the business object is first set with ValueOnClick.</para>
    /// </remarks>
    [XmlAttribute]
    public string OnClick { get; set; }

    /// <summary>
    /// Check rejects a label that sets this together with OnClick.
    /// </summary>
    [XmlAttribute]
    public string OnDoubleClick { get; set; }

    [XmlAttribute]
    [DefaultValue(false)]
    public bool AlwaysShow { get; set; }

    [DefaultValue(ElementMetierEnum.NonDefini)]
    [XmlAttribute]
    public ElementMetierEnum BusinessObjectText { get; set; }

    [XmlAttribute]
    [DefaultValue(ElementMetierEnum.NonDefini)]
    public ElementMetierEnum BusinessObjectOnClick { get; set; }

    [DefaultValue(TypeInitialisationEnum.Libre)]
    [XmlAttribute]
    public TypeInitialisationEnum TextInitializationType { get; set; }

    [XmlAttribute]
    public string Text { get; set; }

    [XmlAttribute]
    [DefaultValue(9)]
    public int FontSize { get; set; }

    [DefaultValue(AlignementHorizontalEnum.Centre)]
    [XmlAttribute]
    public AlignementHorizontalEnum HorizontalTextAlignment { get; set; }

    /// <summary>
    /// This value when the control is clicked.
    /// </summary>
    [XmlAttribute]
    public string ValueOnClick { get; set; }

    [XmlAttribute]
    public string BackgroundColor { get; set; }

    /// <summary>
    /// Serializers that follow the ShouldSerialize naming pattern, such as Json.NET, leave out an
    /// empty or null background colour.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeBackgroundColor() => !string.IsNullOrEmpty(this.BackgroundColor);

    [XmlAttribute]
    public string TextColor { get; set; }

    /// <summary>
    /// Same pattern as ShouldSerializeBackgroundColor, applied to TextColor.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeTextColor() => !string.IsNullOrEmpty(this.TextColor);

    [XmlAttribute]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string AutoWidth { get; set; }

    /// <summary>
    /// Evaluated the same way as ComputedBold: null means false, otherwise tags are replaced and
    /// the result is parsed with FlowBoolean.False as the default.
    /// </summary>
    [XmlIgnore]
    [JsonIgnore]
    public bool ComputedAutoWidth => this.AutoWidth != null && (bool) FlowBoolean.FromString(WorkflowEngine.ReplaceTagsInternal((IWorkflowContext) this.CreateWorkflowContext(), this.AutoWidth, this.DataSource), FlowBoolean.False);

    /// <summary>
    /// A null attribute gives null. A conversion error is logged with the raw value and also gives
    /// null instead of propagating.
    /// </summary>
    [JsonIgnore]
    [XmlIgnore]
    public int? ComputedBackgroundColor
    {
      get
      {
        if (this.BackgroundColor == null)
          return new int?();
        WorkflowContext workflowContext = this.CreateWorkflowContext();
        try
        {
          return StringExtensions.ToNullableArgb(WorkflowEngine.ReplaceTagsInternal((IWorkflowContext) workflowContext, this.BackgroundColor, this.DataSource), workflowContext);
        }
        catch (Exception ex)
        {
          LoggingTools.LogError(string.Format((IFormatProvider) CultureInfo.InvariantCulture, FlowErrorLocalization.ParameterBackgroundColorNotSet, new object[1]
          {
            (object) this.BackgroundColor
          }), ex, true, (TorreRix.Engine.Core.Interfaces.IWorkflowContext) workflowContext);
          return new int?();
        }
      }
    }

    /// <summary>
    /// There is no null check here. HtmlToArgb receives the theme's default foreground as its
    /// default, and the same colour is returned when an exception occurs.
    /// </summary>
    [XmlIgnore]
    [JsonIgnore]
    public int ComputedTextColor
    {
      get
      {
        WorkflowContext workflowContext = this.CreateWorkflowContext();
        try
        {
          return StringExtensions.HtmlToArgb(WorkflowEngine.ReplaceTagsInternal((IWorkflowContext) workflowContext, this.TextColor, this.DataSource), workflowContext, workflowContext.Engine.Theme.DefaultForegroundColor);
        }
        catch (Exception ex)
        {
          LoggingTools.LogError(string.Format((IFormatProvider) CultureInfo.InvariantCulture, FlowErrorLocalization.ParameterTextColorNotSet, new object[1]
          {
            (object) this.TextColor
          }), ex, true, (TorreRix.Engine.Core.Interfaces.IWorkflowContext) workflowContext);
          return workflowContext.Engine.Theme.DefaultForegroundColor;
        }
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [XmlAttribute]
    public string FixedHeight { get; set; }

    /// <summary>
    /// The tag-replaced string is converted through FlowNumeric to int?. Unlike the colour getters,
    /// there is no exception handling.
    /// </summary>
    [JsonIgnore]
    [XmlIgnore]
    public int? ComputedFixedHeight
    {
      get
      {
        return this.FixedHeight == null ? new int?() : (int?) (FlowNumeric) WorkflowEngine.ReplaceTagsInternal((IWorkflowContext) this.CreateWorkflowContext(), this.FixedHeight, this.DataSource);
      }
    }

    [XmlAttribute]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string HeightPercent { get; set; }

    [JsonIgnore]
    [XmlIgnore]
    public int? ComputedHeightPercent
    {
      get
      {
        // Same conversion as ComputedFixedHeight, applied to the percentage attribute.
        return this.HeightPercent == null ? new int?() : (int?) (FlowNumeric) WorkflowEngine.ReplaceTagsInternal((IWorkflowContext) this.CreateWorkflowContext(), this.HeightPercent, this.DataSource);
      }
    }

    /// <summary>
    /// Always return true.
    /// </summary>
    [XmlIgnore]
    [JsonIgnore]
    public bool AutoHeight
    {
      // Height is always automatic, and assignments are ignored.
      get => true;
      set
      {
      }
    }

    /// <summary>
    /// Tooltip shown when the mouse is hovering the row.
    /// </summary>
    [XmlAttribute]
    public string Tooltip { get; set; }

    /// <summary>
    /// Tooltip property that is to be set by WorkflowAccessor.
    /// </summary>
    /// <value>The value.</value>
    [XmlIgnore]
    [JsonIgnore]
    [WorkflowControlPropertyWriteAccess(true)]
    internal string CurrentTooltip
    {
      // Write-only. The value goes straight to SetTooltip without the tag replacement that
      // InitControl applies.
      set => this.SetTooltip(value);
    }

    /// <summary>
    /// Text forced on the control.
    /// </summary>
    /// <value>The value.</value>
    [XmlIgnore]
    [JsonIgnore]
    [WorkflowControlPropertyWriteAccess(true)]
    internal string CurrentText
    {
      set
      {
        // Assigning null ends forcing, so the next GetTextToDisplay resolves the text normally
        // again.
        this.forcedText = value;
        // Rendering happens only when the value differs from lastText. Setting the same text twice
        // therefore calls SetLabel once.
        if (this.lastText == this.forcedText)
          return;
        this.SetLabel(this.lastText = this.forcedText);
      }
    }

    /// <summary>
    /// Color de fuente del control.
    /// </summary>
    /// <value>The value.</value>
    [XmlIgnore]
    [JsonIgnore]
    [WorkflowControlPropertyWriteAccess(true)]
    internal object CurrentTextColor
    {
      // Accepts null (theme default foreground), a string (tags replaced, then parsed as an HTML
      // colour with the theme default as fallback) or an int, which is used as is. Any other type
      // throws NotSupportedException.
      set
      {
        WorkflowContext workflowContext = this.CreateWorkflowContext();
        if (value == null)
        {
          this.SetTextColor(workflowContext.Engine.Theme.DefaultForegroundColor);
        }
        else
        {
          string str = value as string;
          if (str != null)
            this.SetTextColor(StringExtensions.HtmlToArgb(WorkflowEngine.ReplaceTagsInternal((IWorkflowContext) workflowContext, str, this.DataSource), workflowContext, workflowContext.Engine.Theme.DefaultForegroundColor));
          else if (value is int)
            this.SetTextColor((int) value);
          else
            throw new NotSupportedException(value.ToString());
        }
      }
    }

    [XmlAttribute]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string FixedWidth { get; set; }

    [XmlIgnore]
    [JsonIgnore]
    public int? ComputedWidth
    {
      get
      {
        // A null FixedWidth means no fixed width. Otherwise the value goes through the same tag
        // and FlowNumeric conversion as the height getters.
        return this.FixedWidth == null ? new int?() : (int?) (FlowNumeric) WorkflowEngine.ReplaceTagsInternal((IWorkflowContext) this.CreateWorkflowContext(), this.FixedWidth, this.DataSource);
      }
    }

    [XmlAttribute]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string WidthPercent { get; set; }

    [XmlIgnore]
    [JsonIgnore]
    public int? ComputedWidthPercent
    {
      get
      {
        return this.WidthPercent == null ? new int?() : (int?) (FlowNumeric) WorkflowEngine.ReplaceTagsInternal((IWorkflowContext) this.CreateWorkflowContext(), this.WidthPercent, this.DataSource);
      }
    }

    [XmlAttribute]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string HoverBackgroundColor { get; set; }

    /// <summary>
    /// Like ComputedBackgroundColor but without the try/catch, so conversion errors are not logged
    /// here.
    /// </summary>
    [XmlIgnore]
    [JsonIgnore]
    public int? ComputedHoverBackgroundColor
    {
      get
      {
        if (this.HoverBackgroundColor == null)
          return new int?();
        WorkflowContext workflowContext = this.CreateWorkflowContext();
        return StringExtensions.ToNullableArgb(WorkflowEngine.ReplaceTagsInternal((IWorkflowContext) workflowContext, this.HoverBackgroundColor, this.DataSource), workflowContext);
      }
    }

    [XmlAttribute]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string HoverTextColor { get; set; }

    /// <summary>
    /// Same evaluation as ComputedHoverBackgroundColor, applied to the hover text colour.
    /// </summary>
    [JsonIgnore]
    [XmlIgnore]
    public int? ComputedHoverTextColor
    {
      get
      {
        if (this.HoverTextColor == null)
          return new int?();
        WorkflowContext workflowContext = this.CreateWorkflowContext();
        return StringExtensions.ToNullableArgb(WorkflowEngine.ReplaceTagsInternal((IWorkflowContext) workflowContext, this.HoverTextColor, this.DataSource), workflowContext);
      }
    }

    [XmlAttribute]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string BorderRadius { get; set; }

    /// <summary>
    /// A missing attribute, or a null result from ToNullableInt32, gives a radius of 0 through
    /// GetValueOrDefault.
    /// </summary>
    [JsonIgnore]
    [XmlIgnore]
    public int ComputedBorderRadius
    {
      get
      {
        if (this.BorderRadius == null)
          return 0;
        WorkflowContext workflowContext = this.CreateWorkflowContext();
        return StringExtensions.ToNullableInt32(WorkflowEngine.ReplaceTagsInternal((IWorkflowContext) workflowContext, this.BorderRadius, this.DataSource), workflowContext).GetValueOrDefault();
      }
    }

    /// <summary>
    /// Labels hold no editable value, so updating it does nothing.
    /// </summary>
    public override void UpdateCurrentValue(object unused)
    {
      unused.DoNothing<object>();
    }

    /// <summary>
    /// Default marge to the right.
    /// </summary>
    protected sealed override int DefaultMarginRight => 3;

    /// <summary>
    /// The margins are 3 on the left and right and 1 at the bottom. They are sealed, so derived
    /// labels cannot change them.
    /// </summary>
    protected sealed override int DefaultMarginBottom => 1;

    protected sealed override int DefaultMarginLeft => 3;
  }
}
