/*
 * Lays out and drives a tree of flow controls under a form: it attaches each child to a platform
 * control beneath its parent, works out how much vertical space is left, and splits that leftover
 * evenly among visible sizable children that set no fixed height, no height percent and no auto
 * height, then repeats inside containers. PortableAddControls first attaches children stacked one
 * under another, then calls InternalSetChildControlsBounds to grow the undeclared children and
 * push later siblings down. PortableResizeControls does the same inside a container whose height
 * is already known. Two interlocked flags make FillData and UpdateAndRefresh return at once,
 * marked handled, while a call is already running, and Dettach resets both. The remaining members
 * are serializable settings for background, padding, menu width and an image, whose kind, file
 * name, bytes and color filter are resolved against the data source after tag replacement.
 */
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.I18N;
using TorreRix.Engine.Interfaces.Controls;
using TorreRix.Engine.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using static TorreRix.Engine.Controls.FlowControl;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.Forms
{
    /// <summary>
    /// Base for forms that hold a list of child flow controls, lay them out vertically and carry
    /// padding, background and image settings.
    /// </summary>
    public abstract class FlowFormAbstract : FormBaseAbstract, IGenericContainer, ISizableControl, IGraphicalContainer, IInnerControls, IHeightControl, IPaddingControl, IBackgroundColorControl, IWorkflowImage
    {
        /// <summary>
        /// Starting value of MenuWidthPercent and its XML DefaultValue, so a width of 85 is left
        /// out when serializing.
        /// </summary>
        public const int DefaultMenuWidthRatio = 85;
        [JsonIgnore]
        [XmlIgnore]
        int _fillLocker = 0;
        string _backgroundColor;
        List<FlowControl> _contenu;
        string _fixedHeight;
        string _heightPercent;
        bool _autoHeight;
        [XmlIgnore]
        [JsonIgnore]
        int _updateAndRefreshLocker = 0;
        string _paddingAll;
        string _imagePath;
        int _menuWidthPercent;
        /// <summary>
        /// The padding sides are nullable so an unset side can be told apart from one set to 0; the
        /// PaddingAll setter fills all four.
        /// </summary>
        int? _paddingTop;
        int? _paddingRight;
        int? _paddingBottom;
        int? _paddingLeft;
        string _imageResource;
        string _dataSourcePath;
        string _colorFilter;
        bool _isImageStatic;

        public static readonly int DefaultMenuTouchThreshold = 90;

        protected FlowFormAbstract()
        {
            // Starts with an empty list so the loops over Contenu never meet a null list on a new
            // form.
            this.Contenu = new List<FlowControl>();
            this.MenuWidthPercent = DefaultMenuWidthRatio;
        }

        /// <summary>
        /// Clears both locks, so a form that is attached again can fill and refresh even if a flag
        /// was left at 1; the parameters are not used.
        /// </summary>
        protected override void Dettach(DettachParameters dettachParameters)
        {
            _updateAndRefreshLocker = 0;
            _fillLocker = 0;

            dettachParameters.DoNothing();
        }

        /// <summary>
        /// Only allowed on the form the engine returns as the menu form for this context; any other
        /// instance throws before anything is detached.
        /// </summary>
        public void DettachBurgerMenu(WorkflowContext workflowContext)
        {
            if (workflowContext.Engine.GetMenuForm(workflowContext) != this)
            {
                throw new InvalidOperationException("DettachBurgerMenu has to be applied to the current form instance, which user is currently viewing");
            }

            InternalDettach(workflowContext, true);
        }

        /// <summary>
        /// Returns the total height, with margins, of visible children that take fixed space, and
        /// adds every visible sizable child that sets neither FixedHeight, HeightPercent nor
        /// AutoHeight to sizableFlowControl without counting it. Null and invisible children add
        /// nothing. Example: a plain control of 40, a sizable one with FixedHeight giving 60, and a
        /// sizable one with nothing set gives 100, and the third is collected.
        /// </summary>
        static int InternalSumControlHeight(IList<FlowControl> list, ICollection<ISizableControl> sizableFlowControl)
        {
            int height = 0;

            for (int i = 0; i < list.Count; i++)
            {
                FlowControl flowControl = list[i];

                if (flowControl == null)
                {
                    continue;
                }

                // Controls that are not sizable count by their current height with margins;
                // invisible controls of any kind count nothing.
                if (!(flowControl.ControlVisible && flowControl is ISizableControl))
                {
                    if (flowControl.ControlVisible)
                    {
                        height += flowControl.ControlHeightWithMargin;
                    }

                    continue;
                }

                ISizableControl asSizableControl = flowControl as ISizableControl;

                // Only a sizable control with none of the three height settings is left to
                // stretch.
                if (asSizableControl.FixedHeight == null && asSizableControl.HeightPercent == null
                    && !asSizableControl.AutoHeight)
                {
                    sizableFlowControl.Add(asSizableControl);
                    continue;
                }

                height += flowControl.ControlHeightWithMargin;
            }

            return height;
        }

        /// <summary>
        /// Adds no height: it only recurses, calling PortableResizeControls on the content of each
        /// visible container child, and stops at the first failed response.
        /// </summary>
        static IWorkflowResponse InternalResizeAndSumControlHeight(IList<FlowControl> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                FlowControl control = list[i];

                if (control is null || !control.ControlVisible)
                {
                    continue;
                }

                IGenericContainer asContainer = control as IGenericContainer;

                if (asContainer is null)
                {
                    continue;
                }

                // A visible container reached here needs a non-null Contenu, since
                // PortableResizeControls throws on a null list.
                IWorkflowResponse result = PortableResizeControls(control, asContainer.Contenu);

                if (result.Succeeded == false)
                {
                    return result;
                }
            }

            return new WorkflowResponse() { Succeeded = true };
        }

        /// <summary>
        /// Splits the parent's height minus the fixed heights evenly among the stretchable
        /// children, restacks every visible child from top 0 with its top margin, then recurses
        /// into child containers. An AutoFillPanelAbstract parent does not subtract the fixed
        /// heights, so each share comes from its whole height. Example: parent 300, fixed 100, two
        /// stretchable children gives 200 / 2 = 100 each; with 201 left the share is still 100 and
        /// the extra pixel is dropped.
        /// </summary>
        public static IWorkflowResponse PortableResizeControls(FlowControl parentControl, List<FlowControl> list)
        {
            if (list == null)
            {
                throw new ArgumentNullException(nameof(list));
            }

            var sizableControlList = new List<ISizableControl>();

            int height = InternalSumControlHeight(list, sizableControlList);
            int remainingHeight = parentControl.ControlHeight - ((parentControl is AutoFillPanelAbstract) ? 0 : height);

            // With nothing to stretch or no room left, the call returns before restacking and
            // before recursing into child containers.
            if (sizableControlList.IsCollectionNullOrEmpty() || remainingHeight <= 0)
            {
                return new WorkflowResponse() { Succeeded = true };
            }

            int sizeOfControl = remainingHeight / sizableControlList.SafeListCount();

            // Integer division gives 0 when there are more stretchable children than pixels left,
            // for example 3 children and 2 pixels; the layout is then left as it was.
            if (sizeOfControl == 0)
            {
                return new WorkflowResponse() { Succeeded = true };
            }

            // Running top offset, in screen units, where the next visible child starts.
            int nb = 0;

            for (int i = 0; i < list.Count; i++)
            {
                FlowControl flowControl = list[i];

                if (flowControl is null || !flowControl.ControlVisible)
                {
                    continue;
                }

                // The top margin is converted to screen units and added here;
                // ControlHeightWithMargin then moves the offset past the whole child.
                flowControl.ControlTop = nb + (int)(Extension.ToSystemScreenUnit(flowControl.MarginTop));

                if (!(flowControl is ISizableControl && sizableControlList.Contains(flowControl as ISizableControl)))
                {
                    nb = nb + flowControl.ControlHeightWithMargin;
                    continue;
                }

                // The height is replaced by the share rather than grown, unlike
                // InternalResizeSizableControl.
                flowControl.ControlHeight = sizeOfControl;
                nb = nb + flowControl.ControlHeightWithMargin;
            }

            // Runs after this level is placed, so child containers resize against their new
            // heights.
            return InternalResizeAndSumControlHeight(list);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        static void InternalVerifyClickRecipients(FlowControl itemCandidate, IFlowControl Id)
        {
            var asGroupedControl = itemCandidate as IGroupedControl;

            if (asGroupedControl != null && asGroupedControl.Group.IsNullOrWhiteSpace())
            {
                asGroupedControl.Group = Id.Id;
            }
        }

        /// <summary>
        /// Returns the only child of a graphical container when it implements
        /// IVirtualControlContents with Virtualize set; returns null for a non-graphical control,
        /// for zero or several children, and for a child that is not virtual.
        /// </summary>
        internal static IVirtualControlContents GetVirtualContents(FlowControl workflowControl)
        {
            var asGraphicalContainer = workflowControl as IGraphicalContainer;

            if (asGraphicalContainer == null)
            {
                return null;
            }

            if (asGraphicalContainer.Contenu.SafeListCountEquals(1))
            {
                var content = asGraphicalContainer.Contenu.SafeFirstItem() as IVirtualControlContents;

                if (content is null || content.Virtualize == false)
                {
                    return null;
                }
                
                // This check runs only after a virtual child is found, so an AutoFillPanelAbstract
                // without one still returns null.
                if (asGraphicalContainer is AutoFillPanelAbstract)
                {
                    throw new InvalidOperationException($"You cannot put a virtual control inside an {nameof(AutoFillPanelAbstract)}");
                }

                return content;
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        static IWorkflowResponse InternalAttachControlsWithoutSizing(FlowControl flowControl, int top, object parentSystemDependentControl, FlowControl parentWorkflowControl, WorkflowContext workflowContext)
        {
            try
            {
                // Virtual controls keep their own DataSource; every other child takes the
                // parent's.
                if (flowControl.IsVirtualControl == false)
                {
                    flowControl.DataSource = parentWorkflowControl.DataSource;
                }

                flowControl.Engine = parentWorkflowControl.Engine;

                if (!flowControl.IsDisplayable(workflowContext))
                {
                    flowControl.InternalDettach(workflowContext, false);
                    return new WorkflowResponse() { Succeeded = true };
                }

                InternalVerifyClickRecipients(flowControl, parentWorkflowControl);

                var origin = parentWorkflowControl as IClickable;
                var destination = flowControl as IClickable;

                // Only blank handlers on the child are filled, so a handler the child sets itself
                // is kept.
                if (origin != null && destination != null)
                {
                    if (!origin.OnClick.IsNullOrWhiteSpace() && destination.OnClick.IsNullOrWhiteSpace())
                    {
                        destination.OnClick = origin.OnClick;
                    }

                    if (!origin.OnDoubleClick.IsNullOrWhiteSpace() && destination.OnDoubleClick.IsNullOrWhiteSpace())
                    {
                        destination.OnDoubleClick = origin.OnDoubleClick;
                    }
                }

                var asContainer = parentWorkflowControl as IGraphicalContainer;

                // The control is attached under its parent at top, as Section attaches its own.
                var asGenericContainer = parentWorkflowControl as IGenericContainer;
                // IndexFromParent is the child's position in the parent's Contenu, or 0 when the
                // parent is not a generic container or has no list; IndexOf gives -1 for a child
                // absent from that list.
                IWorkflowResponse response = MiscTools.ThrowableMethodToWorkflowResponse(
                    () => flowControl.InternalAttach(
                        new AttachParameters(workflowContext)
                        {
                            ParentSystemDependentControl = parentSystemDependentControl,
                            ParentWorkflowControl = parentWorkflowControl,
                            Top = top,
                            IndexFromParent = asGenericContainer != null && asGenericContainer.Contenu != null ? asGenericContainer.Contenu.IndexOf(flowControl) : 0
                        }));

                if (response.Succeeded)
                {
                    // Active state is applied only after a successful attach.
                    flowControl.ActiveStateHandling(workflowContext, null);
                }

                return response;
            }
            catch (ObjectDisposedException ode)
            {
                LoggingTools.LogWarn($"Child control being created or updated has been detached from the parent control, the object is disposed and will be skipped. {WorkingDiagnosticIndication.FormCurrentControl}", ode, workflowContext);

                // The response reports success but sets StopUserInterface and ReloadCurrentForm,
                // so the caller learns the form has to be rebuilt.
                return new WorkflowResponse { StopUserInterface = true, ReloadCurrentForm = true, Succeeded = true };
            }
        }

        /// <summary>
        /// Attaches every non-null child at top 0, without stacking or summing heights, and returns
        /// the first failed response if any. Before each attach the child gets the context's
        /// engine, the parent form, dock fill, the container flags and the parent's Id.
        /// </summary>
        public static IWorkflowResponse PortableAttachControlsWithoutSizing(object parentSystemDependentControl, FlowControl parentWorkflowControl, IList<FlowControl> list, WorkflowContext workflowContext)
        {
            if (parentSystemDependentControl == null)
            {
                throw new ArgumentNullException("systemDependentControl");
            }

            if (list == null)
            {
                throw new ArgumentNullException("list");
            }

            if (workflowContext == null)
            {
                throw new ArgumentNullException("workflowContext");
            }

            var asPanel = parentWorkflowControl is AutoFillPanelAbstract;
            var asHeightControl = parentWorkflowControl as IHeightControl;
            // Children are told their parent grows only when the parent implements IHeightControl
            // with AutoHeight set.
            bool lineCanGrow = (asHeightControl is null) ? false : asHeightControl.AutoHeight;

            // A form parent is its own parent form; any other parent passes on its ParentForm.
            FormBaseAbstract parentForm = parentWorkflowControl is FormBaseAbstract ? (parentWorkflowControl as FormBaseAbstract) : (parentWorkflowControl.ParentForm);

            for (int i = 0; i < list.Count; i++)
            {
                FlowControl flowControl = list[i];

                if (flowControl == null)
                {
                    continue;
                }

                workflowContext.CurrentControl = flowControl;

                flowControl.Engine = workflowContext.Engine;
                flowControl.ParentForm = parentForm;

                var asDockableControl = flowControl as IDockableControl;

                if (asDockableControl != null)
                {
                    // list.Count includes null entries, which matters for the single-line rule in
                    // InternalResizeDock.
                    InternalResizeDock(asDockableControl, parentWorkflowControl, list.Count);
                }

                flowControl.IsInsideMagicalContainer = asPanel;
                flowControl.IsParentContainerInAutoHeight = lineCanGrow;
                flowControl.ParentId = parentWorkflowControl.Id;

                IWorkflowResponse result = InternalAttachControlsWithoutSizing(flowControl, 0, parentSystemDependentControl, parentWorkflowControl, workflowContext);

                if (result.Succeeded == false)
                {
                    return result;
                }
            }

            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// Attaches children like PortableAttachControlsWithoutSizing, but places each at the
        /// running height and returns in Data the total height of the visible children with top and
        /// bottom margins. Example: two visible children of 50 and 30, each with a top margin
        /// converting to 5 and no bottom margin, place the second at top 55 and return 90.
        /// </summary>
        public static IWorkflowResponse<int> PortableAttachControls(object parentSystemDependentControl, FlowControl parentWorkflowControl, IList<FlowControl> list, WorkflowContext workflowContext)
        {
            if (parentSystemDependentControl == null)
            {
                throw new ArgumentNullException("systemDependentControl");
            }

            if (list == null)
            {
                throw new ArgumentNullException("list");
            }

            if (workflowContext == null)
            {
                throw new ArgumentNullException("workflowContext");
            }

            FlowControl flowControl;
            int height = 0;
            var asPanel = parentWorkflowControl is AutoFillPanelAbstract;
            var asHeightControl = parentWorkflowControl as IHeightControl;
            bool lineCanGrow = (asHeightControl is null) ? false : asHeightControl.AutoHeight;

            FormBaseAbstract parentForm = parentWorkflowControl is FormBaseAbstract ? (parentWorkflowControl as FormBaseAbstract) : (parentWorkflowControl.ParentForm);

            for (int i = 0; i < list.Count; i++)
            {
                flowControl = list[i];

                if (flowControl == null)
                {
                    continue;
                }

                workflowContext.CurrentControl = flowControl;

                flowControl.Engine = workflowContext.Engine;
                flowControl.ParentForm = parentForm;

                var asDockableControl = flowControl as IDockableControl;

                if (asDockableControl != null)
                {
                    InternalResizeDock(asDockableControl, parentWorkflowControl, list.Count);
                }

                flowControl.IsInsideMagicalContainer = asPanel;
                flowControl.IsParentContainerInAutoHeight = lineCanGrow;
                flowControl.ParentId = parentWorkflowControl.Id;

                IWorkflowResponse response = InternalAttachControlsWithoutSizing(flowControl, height, parentSystemDependentControl, parentWorkflowControl, workflowContext);

                if (response.Succeeded == false)
                {
                    return new WorkflowResponse<int>(response);
                }

                // Visibility and height are read after attaching, so a child whose attach hides it
                // adds nothing to the running height.
                if (!flowControl.ControlVisible)
                    continue;

                height = height + flowControl.ControlHeight + (int)(Extension.ToSystemScreenUnit(flowControl.MarginTop)) + (int)(Extension.ToSystemScreenUnit(flowControl.MarginBottom));
            }

            return new WorkflowResponse<int> { Succeeded = true, Data = height };
        }

        /// <summary>
        /// DockFill is set, and also cleared, on every dockable child: it is true only when the
        /// parent is sizable, not in auto height, and the list holds exactly one entry.
        /// </summary>
        private static void InternalResizeDock(IDockableControl parentForeignControl, FlowControl parentFormControl, int countOfLine)
        {
            var asSizableControl = parentFormControl as ISizableControl;

            parentForeignControl.DockFill = ((asSizableControl != null) && asSizableControl.AutoHeight == false && countOfLine == 1);
        }

        /// <summary>
        /// Collects the visible stretchable children like the other overload but sums nothing
        /// itself; the height already used comes in as heightWithoutMenuHeight. It returns the even
        /// share of what is left and puts the leftover pixels in remainder. Example: parent 251,
        /// used 100, two stretchable children gives a share of 75 and a remainder of 1.
        /// </summary>
        static int InternalSumControlHeight(int systemHeight, IList<FlowControl> list, List<ISizableControl> sizableFlowControlList, int heightWithoutMenuHeight, out int remainder)
        {
            remainder = 0;
            int remainingHeight = systemHeight - heightWithoutMenuHeight;

            for (int i = 0; i < list.Count; i++)
            {
                var flowControl = list[i];

                if (flowControl == null)
                {
                    continue;
                }

                if (flowControl.ControlVisible && flowControl is ISizableControl)
                {
                    var asSizableControl = flowControl as ISizableControl;

                    if (asSizableControl.FixedHeight == null && asSizableControl.HeightPercent == null && !asSizableControl.AutoHeight)
                    {
                        sizableFlowControlList.Add(asSizableControl);
                    }
                }
            }

            // In this case remainder stays 0 along with the returned share.
            if (sizableFlowControlList.IsCollectionNullOrEmpty() || remainingHeight <= 0)
            {
                return 0;
            }

            remainder = remainingHeight % sizableFlowControlList.SafeListCount();

            //On calcule ici la hauteur des columns non définies
            return remainingHeight / sizableFlowControlList.SafeListCount();
        }

        /// <summary>
        /// Checks the list and hands it to PortableAttachControlsWithoutSizing; no height is
        /// distributed.
        /// </summary>
        public static IWorkflowResponse PortableAddControlsWithoutSizing(object parentSystemDependentControl, FlowControl parentWorkflowControl, List<FlowControl> list, WorkflowContext workflowContext)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }

            return PortableAttachControlsWithoutSizing(parentSystemDependentControl, parentWorkflowControl, list, workflowContext);
        }

        /// <summary>
        /// Attaches the children stacked, then hands the leftover of parentHeight to the
        /// stretchable children. The returned Data is the stacked height measured before
        /// stretching. A failed attach returns before any resizing.
        /// </summary>
        public static IWorkflowResponse<int> PortableAddControls(int parentHeight, object parentSystemDependentControl, FlowControl parentWorkflowControl, List<FlowControl> list, WorkflowContext workflowContext)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }

            IWorkflowResponse<int> response = PortableAttachControls(parentSystemDependentControl, parentWorkflowControl, list, workflowContext);

            if (response.Succeeded == false)
            {
                return response;
            }

            InternalSetChildControlsBounds(parentHeight, list, response.Data);

            return response;
        }

        /// <summary>
        /// Computes the share and the remainder from the stacked height, then walks the visible
        /// children so each stretchable container grows and every later sibling moves down by the
        /// growth above it.
        /// </summary>
        static void InternalSetChildControlsBounds(int parentHeight, List<FlowControl> list, int heightWithoutMenuHeight)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }

            List<ISizableControl> sizableFlowControlList = new List<ISizableControl>();
            int yieldedHeight = InternalSumControlHeight(parentHeight, list, sizableFlowControlList, heightWithoutMenuHeight, out int residue);

            if (yieldedHeight <= 0)
            {
                return;
            }

            // Holds the total growth of the stretched children already passed; it starts at one
            // share because the first stretched child never adds its own share to it. Example: A
            // 50, B stretchable 20, C 30, parent 200: stacked 100, share 100; B grows to 120 at
            // top 50, and C moves from 70 to 170.
            int heightShift = yieldedHeight;

            bool firstControl = true;

            for (int i = 0; i < list.Count; i++)
            {
                FlowControl flowControl = list[i];

                if (flowControl == null || !flowControl.ControlVisible)
                {
                    continue;
                }

                InternalResizeSizableControl(flowControl, ref firstControl, ref heightShift, ref yieldedHeight, sizableFlowControlList, residue);
            }
        }

        static void InternalResizeSizableControl(FlowControl flowControl, ref bool firstControl, ref int heightShift, ref int yieldedHeight, ICollection<ISizableControl> sizableFlowControlList, int residue)
        {
            if (!firstControl)
            {
                flowControl.ControlTop += heightShift;
            }

            IGenericContainer asGenericContainer = flowControl as IGenericContainer;

            if (asGenericContainer == null || !(sizableFlowControlList.Contains(asGenericContainer as ISizableControl)))
            {
                return;
            }

            // The share is added to the current height, not set as the new height.
            flowControl.ControlHeight += yieldedHeight;

            if (firstControl)
            {
                // Only the first stretched child takes the leftover pixels, for example 101 over
                // two children gives 51 and 50, and later siblings move down by that extra amount
                // too.
                if (residue > 0)
                {
                    flowControl.ControlHeight += residue;
                    heightShift = heightShift + residue;
                }
            }

            // The child's own content is laid out again against its new height.
            PortableResizeControls(flowControl, asGenericContainer.Contenu);

            // The first stretched child's share is already in the starting value of heightShift,
            // so only later ones add theirs.
            if (!firstControl)
            {
                heightShift = heightShift + yieldedHeight;
            }

            firstControl = false;
        }

        /// <summary>
        /// Runs the children's checks first and returns their failure as is; it then checks the
        /// menu width, and only after that runs the base check.
        /// </summary>
        internal override IWorkflowResponse Check(WorkflowContext workflowContext)
        {
            IWorkflowResponse result = this.ExecuteChildren(workflowContext);

            if (result.Succeeded == false)
            {
                return result;
            }

            // The accepted range is 0 to 100 inclusive: 85 passes, 101 or -1 fails.
            if (this.MenuWidthPercent < 0 || this.MenuWidthPercent > 100)
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = $"In menu, {nameof(FlowControl.Id)} ({this.MenuWidthPercent}) has to be contained between 90 and 100. Remember you are dealing with percentage here."
                };
            }

            return base.Check(workflowContext);
        }


        /// <summary>
        /// A call that finds the flag taken, whether on another thread or re-entered, returns
        /// success marked handled without filling anything; the finally block frees the flag even
        /// when filling throws.
        /// </summary>
        internal override IWorkflowResponse FillData(FlowControl.FillDataContext fillDataContext)
        {
            if (Interlocked.CompareExchange(ref _fillLocker, 1, 0) != 0)
            {
                return new WorkflowResponse { Succeeded = true, Handled = true };
            }

            try
            {
                IWorkflowResponse result = this.FillChildrenData(fillDataContext);

                return result;
            }
            finally
            {
                Interlocked.Exchange(ref _fillLocker, 0);
            }
        }

        /// <summary>
        /// Skipped, as handled, while the form is locked or another call is running. Otherwise it
        /// updates every non-null, non-virtual child in order and returns at once on the first
        /// response that fails, stops the interface or asks for a reload. The final Handled is true
        /// only when every updated child reported Handled, or when none was updated.
        /// </summary>
        protected override IWorkflowResponse UpdateAndRefresh(UpdateAndRefreshParameters workflowContext)
        {
            if (workflowContext == null)
            {
                throw new ArgumentNullException(nameof(workflowContext));
            }

            if (this.IsLocked || Interlocked.CompareExchange(ref _updateAndRefreshLocker, 1, 0) != 0)
            {
                return new WorkflowResponse { Succeeded = true, Handled = true }; //Don't wait, ask for breaking here
            }

            try
            {
                this.Engine = workflowContext.Engine;

                bool handledState = false;

                for (int i = 0; i < this.Contenu.Count; i++)
                {
                    FlowControl flowControl = this.Contenu[i];
                    if (flowControl == null)
                    {
                        continue;
                    }

                    if (!flowControl.IsVirtualControl)
                    {
                        workflowContext.CurrentControl = flowControl;
                        flowControl.Engine = workflowContext.Engine;
                        IWorkflowResponse flowResult = flowControl.InternalUpdateAndRefresh(workflowContext);

                        // A disposed-object error from a child is turned into a reload request
                        // rather than a plain failure.
                        if (flowResult.Error is ObjectDisposedException)
                        {
                            flowResult.ReloadCurrentForm = true;
                        }

                        if (flowResult.ReloadCurrentForm)
                        {
                            return flowResult; //Form Boundary, don't bother
                        }

                        // Applied only to children whose response does not ask for a reload.
                        flowControl.ActiveStateHandling(workflowContext, null);

                        if (flowResult.Succeeded == false ||
                            flowResult.StopUserInterface == true ||
                            flowResult.ReloadCurrentForm == true)
                        {
                            return flowResult;
                        }

                        if (flowResult.Handled == false)
                        {
                            // One child that did not handle itself is enough to make the form
                            // report Handled false.
                            handledState = true;
                        }
                    }
                }

                // Reached only when the loop runs through every child without returning early.
                workflowContext.GetRunOptions().FirstUpdateOccured(true);

                return new WorkflowResponse { Succeeded = true, Handled = !handledState };
            }
            catch (Exception exception)
            {
                // An ObjectDisposedException is logged by its message only; any other exception is
                // logged with its object.
                LoggingTools.LogWarn(exception.Message, (exception is ObjectDisposedException) ? null : (exception), workflowContext);

                //* Disposed is thrown most of the time because the user has changed the information abruptly
                //* So we must catch it from the outside
                return new WorkflowResponse { Succeeded = true, ReloadCurrentForm = true, StopUserInterface = true };
            }
            finally
            {
                // Released in every case, including early returns and exceptions inside the try.
                Interlocked.Exchange(ref _updateAndRefreshLocker, 0);
            }
        }

        public override IWorkflowResponse OnLoading()
        {
            // Loading means refreshing the children.
            return this.RefreshChildren();
        }

        [XmlAttribute]
        public string BackgroundColor { get { return _backgroundColor; } set { _backgroundColor = value; } }

        /// <summary>
        /// Read from BackgroundFormColorArgb, not parsed from BackgroundColor here.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public int? ComputedBackgroundColor
        {
            get
            {
                return this.BackgroundFormColorArgb;
            }
        }

        /// <summary>
        /// Serializers that follow the ShouldSerialize pattern write BackgroundColor only when it
        /// is non-empty.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeBackgroundColor()
        {
            return !string.IsNullOrEmpty(BackgroundColor);
        }

        public List<FlowControl> Contenu { get { return _contenu; } set { _contenu = value; } }

        /// <summary>
        /// True when a control implementing ISlidableControl is found in this container.
        /// </summary>
        public override bool ContainsSlidableControl
        {
            get
            {
                return GenericContainerExtensions.ContainsControlByType<ISlidableControl>(this);
            }
        }

        /// <summary>
        /// Kept out of XML and JSON, so these height settings come only from code.
        /// </summary>
        [JsonIgnore, XmlIgnore, EditorBrowsable(EditorBrowsableState.Never)]
        public string FixedHeight { get { return _fixedHeight; } set { _fixedHeight = value; } }

        /// <summary>
        /// Each read builds a fresh workflow context, replaces tags in FixedHeight against
        /// DataSource, and converts the result through FlowNumeric to an int?.
        /// </summary>
        [XmlIgnore, JsonIgnore, EditorBrowsable(EditorBrowsableState.Never)]
        public int? ComputedFixedHeight
        {
            get
            {
                WorkflowContext workflowContext = this.CreateWorkflowContext();

                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(workflowContext, this.FixedHeight, this.DataSource);
            }
        }

        [XmlIgnore, JsonIgnore, EditorBrowsable(EditorBrowsableState.Never)]
        public string HeightPercent { get { return _heightPercent; } set { _heightPercent = value; } }

        /// <summary>
        /// Resolved the same way as ComputedFixedHeight, from HeightPercent.
        /// </summary>
        [XmlIgnore, JsonIgnore, EditorBrowsable(EditorBrowsableState.Never)]
        public int? ComputedHeightPercent
        {
            get
            {
                WorkflowContext workflowContext = this.CreateWorkflowContext();

                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(workflowContext, this.HeightPercent, this.DataSource);
            }
        }

        [JsonIgnore, XmlIgnore, EditorBrowsable(EditorBrowsableState.Never)]
        public bool AutoHeight { get { return _autoHeight; } set { _autoHeight = value; } }

        /// <summary>
        /// Written only when it differs from an empty string.
        /// </summary>
        [DefaultValue("")]
        [XmlAttribute, EditorBrowsable(EditorBrowsableState.Never)]
        public string ImagePath { get { return _imagePath; } set { _imagePath = value; } }

        [XmlAttribute, DefaultValue(DefaultMenuWidthRatio)]
        public int MenuWidthPercent { get { return _menuWidthPercent; } set { _menuWidthPercent = value; } }

        /// <summary>
        /// The text is kept as given, and AssignNullableInts sets the four sides from it.
        /// </summary>
        [XmlAttribute, DefaultValue("")]
        public string PaddingAll
        {
            get
            {
                return _paddingAll;
            }
            set
            {
                _paddingAll = value;
                ParsingTools.AssignNullableInts(value, ref _paddingTop, ref _paddingRight, ref _paddingBottom, ref _paddingLeft);
            }
        }

        /// <summary>
        /// An unset side reads as 0.
        /// </summary>
        [XmlAttribute]
        public int PaddingTop { get { return _paddingTop.GetValueOrDefault(); } set { _paddingTop = value; } }
        [XmlAttribute]
        public int PaddingRight { get { return _paddingRight.GetValueOrDefault(); } set { _paddingRight = value; } }
        [XmlAttribute]
        public int PaddingBottom { get { return _paddingBottom.GetValueOrDefault(); } set { _paddingBottom = value; } }
        [XmlAttribute]
        public int PaddingLeft { get { return _paddingLeft.GetValueOrDefault(); } set { _paddingLeft = value; } }

        /// <summary>
        /// A side is written only when PaddingAll is blank and the side is set to a non-zero value,
        /// so a form using PaddingAll gets no per-side attributes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializePaddingTop()
        {
            return PaddingAll.IsNullOrWhiteSpace() && _paddingTop != null && _paddingTop != 0;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializePaddingRight()
        {
            return PaddingAll.IsNullOrWhiteSpace() && _paddingRight != null && _paddingRight != 0;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializePaddingBottom()
        {
            return PaddingAll.IsNullOrWhiteSpace() && _paddingBottom != null && _paddingBottom != 0;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializePaddingLeft()
        {
            return PaddingAll.IsNullOrWhiteSpace() && _paddingLeft != null && _paddingLeft != 0;
        }

        public string GetComputedStaticImageId(WorkflowContext workflowContext)
        {
            if (WorkflowConfiguration.DisableAutogeneratedControlIds)
            {
                throw new InvalidOperationException("You can't use static stuff with auto generated control IDs disabled");
            }

            return System.Text.RegularExpressions.Regex.Replace(workflowContext.Engine.Workflow.IdRevision + this.Id + WorkflowEngine.ApplicationVersionCode, "[^a-zA-Z0-9]", "_");
        }

        /// <summary>
        /// A null ColorFilter gives null; otherwise its tags are replaced against DataSource and
        /// the text is converted to a nullable ARGB value.
        /// </summary>
        public int? GetComputedColorFilter(WorkflowContext workflowContext)
        {
            if (this.ColorFilter == null)
            {
                return null;
            }

            return ((string)(FlowStandardString)WorkflowEngine.ReplaceTagsInternal(workflowContext, this.ColorFilter, this.DataSource)).ToNullableArgb(workflowContext);
        }

        /// <summary>
        /// A file name is given only for CustomImage; every other image type gives null.
        /// </summary>
        public string GetPngFileName(WorkflowContext workflowContext)
        {
            if (this.GetImageType(workflowContext) == EmbeddedMediasEnum.CustomImage)
            {
                return (FlowStandardString)WorkflowEngine.ReplaceTagsInternal(workflowContext, this.ImagePath, this.DataSource);
            }

            return null;
        }

        /// <summary>
        /// Without a DataSourcePath the bytes come from an HttpResponseViewModel's Value or from
        /// DataSource itself; with one, the path is resolved against DataSource. In every case a
        /// value that is not a byte array gives null.
        /// </summary>
        public byte[] GetByteArray(WorkflowContext workflowContext)
        {
            if (this.DataSourcePath.IsNullOrWhiteSpace())
            {
                if (this.DataSource is HttpResponseViewModel)
                {
                    return ((HttpResponseViewModel)this.DataSource).Value as byte[];
                }

                return this.DataSource as byte[];
            }

            return DelimiterTables.ResolvePath(DataSource, DataSourcePath, workflowContext) as byte[];
        }

        /// <summary>
        /// Blank text after tag replacement means Aucun; text that is not an enum name is logged as
        /// an error and gives Error, so callers always get a value.
        /// </summary>
        public EmbeddedMediasEnum GetImageType(WorkflowContext workflowContext)
        {
            string res = (FlowStandardString)WorkflowEngine.ReplaceTagsInternal(workflowContext, this.ImageResource, this.DataSource);

            if (res.IsNullOrWhiteSpace())
            {
                return EmbeddedMediasEnum.Aucun;
            }

            EmbeddedMediasEnum toReturn;

            if (ParsingTools.TryParseEnum<EmbeddedMediasEnum>(res, out toReturn))
            {
                return toReturn;
            }

            LoggingTools.LogError($"{WorkingDiagnosticIndication.Build()}, the image resource type doesn't exist: [{res}]", true, workflowContext);

            return EmbeddedMediasEnum.Error;
        }

        /// <summary>
        /// Raw text that may hold tags; GetImageType resolves it.
        /// </summary>
        [XmlAttribute]
        public string ImageResource { get { return this._imageResource; } set { this._imageResource = value; } }

        [XmlAttribute]
        public string DataSourcePath { get { return this._dataSourcePath; } set { this._dataSourcePath = value; } }

        [XmlAttribute]
        public string ColorFilter { get { return this._colorFilter; } set { this._colorFilter = value; } }

        /// <summary>
        /// Written only when true.
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool IsImageStatic { get { return this._isImageStatic; } set { this._isImageStatic = value; } }
    }
}
