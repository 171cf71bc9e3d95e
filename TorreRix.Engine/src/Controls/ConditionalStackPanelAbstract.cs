/*
 * Shows or hides a list of child controls according to a condition compared against the control's
 * data source, and lets sibling panels in the same parent form a chain. Eval decides visibility in
 * three steps. It first checks whether the workflow hides the control. For conditions other than
 * Si, it then looks back through the parent's Contenu for an earlier panel that is already shown.
 * Last, it compares the two operands with TextMatcher. InternalAttach stores the parent, position
 * and virtual-content context and attaches children only when Eval is true. UpdateAndRefresh
 * re-evaluates and reuses that stored context to reattach or detach when visibility flips. Each
 * Eval writes lastEvalResult, and panels placed later in the same parent read it.
 */
namespace TorreRix.Engine.Controls
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using TorreRix.Engine.Actions;
  using TorreRix.Engine.Core;
  using TorreRix.Engine.Core.ExtensionMethods;
  using TorreRix.Engine.Core.Interfaces;
  using TorreRix.Engine.Forms;
  using TorreRix.Engine.Interfaces.Controls;
  using Newtonsoft.Json;
  using Souple;
  using System.Xml.Serialization;

  /// <summary>
  /// Registers both enum types with XmlSerializer, since their values are written as XML attributes
  /// by the properties below.
  /// </summary>
  [XmlInclude(typeof(CompareMode))]
  [XmlInclude(typeof(ConditionEnum))]
  public abstract class ConditionalStackPanelAbstract : PanelBaseAbstract, IGenericContainer, ISizableControl, IGraphicalContainer, IInnerControls, IOperandComparison, IFloatingContentContainer
  {
    private OperandType operandType;

    private ConditionEnum condition;

    private char operandSeparator;

    private string leftOperand;

    private CompareMode compareMode;

    private string rightOperand;

    private List<FlowControl> contenu;

    /// <summary>
    /// Derived from parentWorkflowControl on each attach and null when that parent is not an
    /// IGenericContainer; Eval and the backward sibling search depend on it.
    /// </summary>
    [JsonIgnore]
    [XmlIgnore]
    private IGenericContainer parentContainer;

    [XmlIgnore]
    [JsonIgnore]
    private object parentSystemDependentControl;

    [XmlIgnore]
    [JsonIgnore]
    private FlowControl parentWorkflowControl;

    /// <summary>
    /// Kept so that UpdateAndRefresh can reattach the content at the same position after being
    /// hidden.
    /// </summary>
    [XmlIgnore]
    [JsonIgnore]
    private int top;

    /// <summary>
    /// Outcome of the latest Eval, read by later sibling panels to tell whether this branch is the
    /// one shown.
    /// </summary>
    [XmlIgnore]
    [JsonIgnore]
    private IWorkflowResponse lastEvalResult;

    private IVirtualControlContents virtualControlContents;

    private bool floatingContent;

    protected ConditionalStackPanelAbstract()
    {
      // Must stay equal to the DefaultValue and the ShouldSerializeOperandSeparator test, or the
      // default would be written out or lost on round-trip.
      this.OperandSeparator = '¤';
      this.OperandType = OperandType.Text;
      this.Contenu = new List<FlowControl>();
      this.Condition = ConditionEnum.Si;
      this.CompareMode = CompareMode.Equal;
      // Starts as a failed user error, so before its first Eval a later sibling never treats this
      // panel as the shown branch.
      this.lastEvalResult = new WorkflowResponse() { Succeeded = false, IsUserError = true, UserFriendlyErrorMessage = TorreRixEngineCorePropertiesResources.Compute_A_Or_B_Is_Nothing };
    }

    /// <summary>
    /// Executé lorsqu'une nouvelle instance de contrôle est créée
    /// </summary>
    /// <param name="dataSource">Source de donnée à utiliser dans l'instance du clone</param>
    /// <param name="screenId">Id of screen where belong this control</param>
    /// <param name="isVirtualControl">True if new cloned instance is a virtual control that is contained in a dynamic method call</param>
    /// <returns>Le contrôle sur lequel appeler l'action.</returns>
    internal override FlowControl CloneControl(object dataSource, string screenId, bool isVirtualControl)
    {
      ConditionalStackPanelAbstract clone = (ConditionalStackPanelAbstract)base.CloneControl(dataSource, screenId, isVirtualControl);
      // A virtual clone does not get its own attach context, so it copies the source's parents and
      // top; Eval and reattach then see the same siblings.
      if (isVirtualControl)
      {
        clone.parentContainer = this.parentContainer;
        clone.parentWorkflowControl = this.parentWorkflowControl;
        clone.parentSystemDependentControl = this.parentSystemDependentControl;
        clone.top = this.top;
      }
      return clone;
    }

    /// <inheritdoc />
    protected internal override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
    {
      // Applies the enabled state to each child, setting CurrentControl to that child first so the
      // child runs with itself as the current control.
      this.ProcessChildren(
        (parent, g) =>
        {
          workflowContext.CurrentControl = g;
          g.SetActiveState(isEnabled, workflowContext);
          return new WorkflowResponse() { Succeeded = true };
        },
        true,
        true);
    }

    /// <inheritdoc />
    internal override WorkflowStateChangeResult CallControlEvent(ControlEventTypeEnum controlEventType, object parameter, WorkflowContext workflowContext)
    {
      switch (controlEventType)
      {
        case ControlEventTypeEnum.Click:
          return this.DoClick();

        case ControlEventTypeEnum.DoubleClick:
          return this.DoDoubleClick();

        case ControlEventTypeEnum.LoadNextControls:
          // LoadNextControls is served only by a first child that implements
          // IVirtualControlContents; any other first child makes the call throw instead of
          // reaching the base handler.
          IVirtualControlContents virtualControlContents = this.Contenu.SafeFirstItem() as IVirtualControlContents;
          if (virtualControlContents == null)
          {
            throw new InvalidOperationException(TorreRixEngineCorePropertiesResources.InvalidVirtualContainer);
          }

          return virtualControlContents.LoadNextControls();
      }

      return base.CallControlEvent(controlEventType, parameter, workflowContext);
    }

    /// <summary>
    /// When a subclass returns true, InternalAttach skips Eval and always attaches the content.
    /// </summary>
    [XmlIgnore]
    [JsonIgnore]
    protected virtual bool CanHandleHiddenStatus
    {
      get { return false; }
    }

    /// <summary>
    /// Perform internal Attach operation
    /// </summary>
    internal override IWorkflowResponse InternalAttach(AttachParameters workflowContext)
    {
      // Parent references are overwritten only when supplied, so a reattach with partial
      // parameters keeps the earlier ones.
      this.top = workflowContext.Top;
      if (workflowContext.ParentSystemDependentControl != null)
      {
        this.parentSystemDependentControl = workflowContext.ParentSystemDependentControl;
      }

      if (workflowContext.ParentWorkflowControl != null)
      {
        this.parentWorkflowControl = workflowContext.ParentWorkflowControl;
      }

      this.parentContainer = this.parentWorkflowControl as IGenericContainer;

      this.VirtualControlContents = workflowContext.VirtualControlContents;

      if (this.RootControl != null)
      {
        // An already attached panel is detached recursively before a refresh or a virtual attach,
        // so the attach starts from an empty state.
        if (workflowContext.GetShouldRefresh() || this.IsVirtualControl)
        {
          // Recursive dettach ham root control will be set to null
          this.InternalDettach(workflowContext, true);
        }
      }

      if (this.CanHandleHiddenStatus)
      {
        return base.InternalAttach(workflowContext);
      }

      // A false condition detaches the content and still reports success, so a hidden branch is
      // not an error.
      if (!this.Eval(workflowContext))
      {
        // Ne pas attacher le contenu, et ne pas concidérer la condition comme une erreur
        this.InternalDettach(workflowContext, false);
        return new WorkflowResponse(true);
      }

      return base.InternalAttach(workflowContext);
    }

    [XmlIgnore]
    [JsonIgnore]
    public override bool ContainsSlidableControl
    {
      get
      {
        // Slidable children count only while scrolling is enabled.
        return this.DisableScrolling == false && this.ContainsControlByType<ISlidableControl>();
      }
    }

    /// <inheritdoc />
    internal override IWorkflowResponse FillData(FillDataContext workflowContext)
    {
      return this.FillChildrenData(workflowContext);
    }

    /// <inheritdoc />
    protected override IWorkflowResponse UpdateAndRefresh(UpdateAndRefreshParameters workflowContext)
    {
      // Visibility is re-evaluated on each refresh; only a change from the current ControlVisible
      // needs attach or detach work.
      bool newControlVisible = this.Eval(workflowContext);

      if (newControlVisible != this.ControlVisible)
      {
        // Without per-control platform updates, a change on a screen that is not MasterKey is
        // handled by reloading the whole form.
        if (workflowContext.Screen.MasterKey == false && WorkflowEngine.PlatformSpecific.UsePlateformSpecificControlUpdate() == false)
        {
          return new WorkflowResponse
                   {
                     StopUserInterface = true,
                     ReloadCurrentForm = true,
                     Succeeded = true
                   };
        }

        if (newControlVisible)
        {
          // Cache hidden we must reattach content
          IWorkflowResponse attachResult = MiscTools
            .ThrowableMethodToWorkflowResponse(
              () =>
                {
                  // The index is this panel's position in the parent's Contenu, or 0 with no
                  // container; the other values come from the last InternalAttach.
                  FlowControl.AttachParameters attachParameters = new FlowControl.AttachParameters(workflowContext)
                                                           {
                                                             IndexFromParent =
                                                               parentContainer == null
                                                                 ? 0
                                                                 : parentContainer.Contenu.IndexOf(this),
                                                             ParentSystemDependentControl =
                                                               this.parentSystemDependentControl,
                                                             ParentWorkflowControl = this.parentWorkflowControl,
                                                             Top = this.top,
                                                             VirtualControlContents = FlowFormAbstract.GetVirtualContents(this)
                                                           };
                  return this.InternalAttach(attachParameters);
                });
          // After a successful reattach, the active state and OnLoading run; the Id is queued for
          // a platform update unless a parent is already being updated, so the control is not
          // redrawn twice.
          if (attachResult.Succeeded)
          {
            this.ActiveStateHandling(workflowContext, null);
            IWorkflowResponse onloadResult = this.OnLoading();
            if (onloadResult.Succeeded == false)
            {
              return onloadResult;
            }

            if (WorkflowEngine.PlatformSpecific.UsePlateformSpecificControlUpdate() && this.IsParentUpdated(workflowContext) == false)
            {
              workflowContext.GetRunOptions().GetUpdatedControls().Add(this.Id);
            }
          }

          return attachResult;
        }

        // Hide existing
        this.InternalDettach(workflowContext, false);

        // After hiding, the same update queueing applies as for showing.
        if (WorkflowEngine.PlatformSpecific.UsePlateformSpecificControlUpdate() && this.IsParentUpdated(workflowContext) == false)
        {
          workflowContext.GetRunOptions().GetUpdatedControls().Add(this.Id);
        }

        return new WorkflowResponse { Succeeded = true };
      }

      // With visibility unchanged, only the children are refreshed, as for any generic container.
      return GenericContainerExtensions.UpdateAndRefresh(this, workflowContext);
    }

    public override IWorkflowResponse OnLoading()
    {
      return this.RefreshChildren();
    }

    internal override IWorkflowResponse Check(WorkflowContext workflowContext)
    {
      // Ordering comparisons need both operands; other modes accept empty ones.
      if (this.CompareMode.Any(CompareMode.Smaller, CompareMode.SmallerOrEqual, CompareMode.Greater, CompareMode.GreaterOrEqual))
      {
        if (this.LeftOperand.IsNullOrWhiteSpace() || this.RightOperand.IsNullOrWhiteSpace())
        {
          return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = TorreRixEngineCorePropertiesResources.Missing_A_And_B_Value_For_Conidtional_StackPanel };
        }
      }

      // Children are checked before the base check, and the first child failure is returned as is.
      IWorkflowResponse result = this.ExecuteChildren(workflowContext);
      if (result.Succeeded == false)
      {
        return result;
      }

      return base.Check(workflowContext);
    }

    /// <summary>
    /// Evalue la condition, retourne vrai si affiché
    /// </summary>
    /// <param name="workflowContext">Workflow context</param>
    /// <returns>Vrai si la condition est évaluée comme vraie</returns>
    public bool Eval(WorkflowContext workflowContext)
    {
      // Being hidden by the workflow wins over any condition.
      if (this.IsDisplayable(workflowContext) == false)
      {
        // Control hidden by workflow
        return false;
      }

      if (this.Condition != ConditionEnum.Si)
      {
        // With no container, the result flips the current visibility: a visible panel evaluates
        // false and a hidden one true.
        if (this.parentContainer == null)
        {
          // If no container return the opposite of visiblity
          return !this.ControlVisible;
        }

        // An earlier branch already shown hides this one, whatever its operands.
        if (this.IsPreviousConditionnalContainerVisisble())
        {
          return false;
        }

        // Sinon has no operands of its own, so it is shown as soon as no earlier branch is.
        if (this.Condition == ConditionEnum.Sinon)
        {
          return true;
        }
      }

      // Both operands empty and CompareMode at the enum's zero value means no test: the panel is
      // shown without calling TextMatcher.
      if (string.IsNullOrEmpty(this.LeftOperand) && string.IsNullOrEmpty(this.RightOperand) && this.CompareMode == 0)
      {
        this.lastEvalResult = new WorkflowResponse { Succeeded = true };
        return true;
      }

      // The result is stored before returning so that later siblings can read whether this branch
      // was taken.
      this.lastEvalResult = new TextMatcher
                              {
                                LeftOperand = this.LeftOperand,
                                CompareMode = this.CompareMode,
                                RightOperand = this.RightOperand,
                                DataSource = this.DataSource,
                                OperandType = this.OperandType,
                                OperandSeparator = this.OperandSeparator,
                                DeveloperHint = TorreRixEngineCorePropertiesResources.Failed_To_Evaluate_Conditional_Container
                              }.Do(workflowContext);
      // Failures that are not user errors are logged; in every failure case Eval returns false.
      if (this.lastEvalResult.Succeeded == false)
      {
        if (this.lastEvalResult.IsUserError == false)
        {
          this.lastEvalResult.LogAsError(workflowContext);
        }
      }

      return this.lastEvalResult.Succeeded;
    }

    /// <summary>
    /// Indicate if previous coditiionnal panel must be displayed, ik if they will be visible if their evaluation is done
    /// </summary>
    private bool IsPreviousConditionnalContainerVisisble()
    {
      // A non-Si panel must have at least one control before it in the parent; index 0, or -1 when
      // absent, throws.
      int idx = this.parentContainer.Contenu.IndexOf(this);
      if (idx < 1)
      {
        throw new InvalidOperationException(TorreRixEngineCorePropertiesResources.Condition_In_Not_First_Position);
      }

      ConditionalStackPanelAbstract previous = null;
      Section previousSection = null;

      // Walks back from the nearest sibling. Example: P0 (Si, false), P1 (other condition, shown),
      // P2 (Sinon). P2 finds P1 succeeded and visible, returns true, and P2's Eval gives false.
      for (int i = idx - 1; i >= 0; i--)
      {
        previous = this.parentContainer.Contenu[i] as ConditionalStackPanelAbstract;

        if (previous == null)
        {
          // A Section before the panel counts as the shown branch only when its last count is
          // known and above zero.
          previousSection = this.parentContainer.Contenu[i] as Section;
          if (previousSection == null)
          {
            // Any other kind of control ends the search, and its IsVirtualControl flag is the
            // answer.
            return this.parentContainer.Contenu[i].IsVirtualControl;
          }

          if (previousSection.LastCount.HasValue)
          {
            // Is Section() has no line then previous conditionnal control is false
            return previousSection.LastCount.Value > 0;
          }

          return false;
        }

        // A virtual earlier panel is considered only when this panel is virtual too; otherwise it
        // is skipped and the search goes on.
        if (previous.IsVirtualControl == false || this.IsVirtualControl)
        {
          if (previous.lastEvalResult.Succeeded && previous.ControlVisible)
          {
            // If previous container is cuuurently excecuted then return True
            return true;
          }

          // A Si panel that is not shown starts the chain, so the search stops with false; a
          // non-Si panel that is not shown lets it continue further back.
          if (previous.Condition == ConditionEnum.Si)
          {
            // Previous control if not excecuted
            return false;
          }
        }
      }

      return false;
    }

    [XmlAttribute]
    [DefaultValue(OperandType.Text)]
    public OperandType OperandType
    {
      get
      {
        return this.operandType;
      }
      set
      {
        this.operandType = value;
      }
    }

    [XmlAttribute]
    [DefaultValue(ConditionEnum.Si)]
    public ConditionEnum Condition
    {
      get
      {
        return this.condition;
      }
      set
      {
        this.condition = value;
      }
    }

    /// <summary>
    /// Leaves the separator out of serialization while it keeps the default value.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeOperandSeparator()
    {
      return this.OperandSeparator != '¤';
    }

    [XmlAttribute]
    [DefaultValue('¤')]
    public char OperandSeparator
    {
      get
      {
        return this.operandSeparator;
      }
      set
      {
        this.operandSeparator = value;
      }
    }

    /// <summary>
    /// An empty or null operand is not serialized.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeLeftOperand()
    {
      return string.IsNullOrEmpty(this.LeftOperand) == false;
    }

    /// <summary>
    /// Serialized under the short name "A" in both XML and JSON; Check requires it for ordering
    /// comparisons.
    /// </summary>
    [XmlAttribute("A")]
    [JsonProperty("A")]
    public string LeftOperand
    {
      get
      {
        return this.leftOperand;
      }
      set
      {
        this.leftOperand = value;
      }
    }

    [XmlAttribute]
    [DefaultValue(CompareMode.Equal)]
    public CompareMode CompareMode
    {
      get
      {
        return this.compareMode;
      }
      set
      {
        this.compareMode = value;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeRightOperand()
    {
      return string.IsNullOrEmpty(this.RightOperand) == false;
    }

    /// <summary>
    /// Serialized as "B"; it is paired with LeftOperand in TextMatcher and in the empty-test
    /// shortcut of Eval.
    /// </summary>
    [XmlAttribute("B")]
    [JsonProperty("B")]
    public string RightOperand
    {
      get
      {
        return this.rightOperand;
      }
      set
      {
        this.rightOperand = value;
      }
    }

    #region Content

    /// <summary>
    /// Child controls attached or detached as a group; for LoadNextControls, the first item must be
    /// the virtual contents provider.
    /// </summary>
    public List<FlowControl> Contenu
    {
      get
      {
        return this.contenu;
      }
      set
      {
        this.contenu = value;
      }
    }
    #endregion

    /// <summary>
    /// Set only by InternalAttach, from the attach parameters, so it is null until the first
    /// attach.
    /// </summary>
    [XmlIgnore]
    [JsonIgnore]
    protected IVirtualControlContents VirtualControlContents
    {
      get
      {
        return this.virtualControlContents;
      }

      private set
      {
        this.virtualControlContents = value;
      }
    }

    [XmlAttribute]
    [DefaultValue(false)]
    public bool FloatingContent
    {
      get
      {
        return this.floatingContent;
      }

      set
      {
        this.floatingContent = value;
      }
    }
  }
}
