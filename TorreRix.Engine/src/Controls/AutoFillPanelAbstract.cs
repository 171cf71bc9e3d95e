/*
 * An abstract panel that holds a list of child flow controls and hands most workflow work on them
 * to GenericContainerExtensions helpers that walk that list: activation, data filling, update and
 * refresh, loading and validation. Spacing values are stored as strings that may contain tags.
 * They become integers only when the computed properties are read, by replacing tags against the
 * panel's data source. Validation rejects AutoHeight unless the orientation is horizontal, then
 * checks the children, then runs the base check.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core;

namespace TorreRix.Engine.Controls
{
    [XmlInclude(typeof(OrientationEnum))]
    public abstract class AutoFillPanelAbstract : PanelBaseAbstract, IGenericContainer, ISizableControl, IGraphicalContainer, IInnerControls
    {
        protected AutoFillPanelAbstract()
        {
            // Starting with an empty list gives the child-walking helpers a non-null collection to
            // iterate.
            Contenu = new List<FlowControl>();
        }

        protected internal override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
            // Each child becomes the context's CurrentControl before its own SetActiveState runs,
            // and the callback reports success for every child.
            GenericContainerExtensions.ProcessChildren(this, (parent, g) => { workflowContext.CurrentControl = g; g.SetActiveState(isEnabled, workflowContext); return new WorkflowResponse { Succeeded = (FlowBoolean)true }; }, true, true);
        }

        internal override WorkflowStateChangeResult CallControlEvent(ControlEventTypeEnum controlEventType, object parameter, WorkflowContext workflowContext)
        {
            switch (controlEventType)
            {
                case ControlEventTypeEnum.Click:
                    return DoClick();
                case ControlEventTypeEnum.DoubleClick:
                    return DoDoubleClick();
                case ControlEventTypeEnum.LoadNextControls:
                    // This event throws instead of falling through to the base handler.
                    throw new NotSupportedException("LoadNextControls is not yet supported by AutoFillPanelAbstract");
            }

            return base.CallControlEvent(controlEventType, parameter, workflowContext);
        }

        [JsonIgnore, XmlIgnore]
        public override bool ContainsSlidableControl
        {
            get
            {
                // With scrolling disabled, the panel reports no slidable content even if a child
                // implements ISlidableControl.
                if (!DisableScrolling)
                    return GenericContainerExtensions.ContainsControlByType<ISlidableControl>(this);
                return false;
            }
        }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext)
        {
            return GenericContainerExtensions.FillChildrenData(this, workflowContext);
        }

        protected override IWorkflowResponse UpdateAndRefresh(UpdateAndRefreshParameters workflowContext)
        {
            return GenericContainerExtensions.UpdateAndRefresh(this, workflowContext);
        }

        public override IWorkflowResponse OnLoading()
        {
            return GenericContainerExtensions.RefreshChildren(this);
        }

        internal override IWorkflowResponse Check(WorkflowContext workflowContext)
        {
            // For example, AutoHeight with Orientation Vertical fails here, before any child is
            // examined.
            if (AutoHeight && Orientation != OrientationEnum.Horizontal)
            {
                return new WorkflowResponse { Succeeded = (FlowBoolean)false, UserFriendlyErrorMessage = "AutoFillPanel: when AutoHeight is set, Orientation must be set to Horizontal." };
            }

            var baseResponse = GenericContainerExtensions.ExecuteChildren(this, workflowContext);
            // A failing child response is returned unchanged, so base.Check runs only after the
            // children pass.
            if ((bool)!baseResponse.Succeeded)
                return baseResponse;

            return base.Check(workflowContext);
        }

        public List<FlowControl> Contenu { get; set; }

        [XmlAttribute]
        public string VerticalSpacing { get; set; }

        [JsonIgnore, XmlIgnore]
        public int? ComputedVerticalSpacing
        {
            get
            {
                if (VerticalSpacing == null)
                    return null;
                // Each read creates a fresh workflow context, replaces tags in the string against
                // DataSource and converts the result through FlowNumeric; a null string yields
                // null rather than zero.
                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal((IWorkflowContext)CreateWorkflowContext(), VerticalSpacing, DataSource);
            }
        }

        [XmlAttribute]
        public string HorizontalSpacing { get; set; }

        [XmlIgnore, JsonIgnore]
        public int? ComputedHorizontalSpacing
        {
            get
            {
                if (HorizontalSpacing == null)
                    return null;
                // Evaluated the same way as the vertical spacing, again on every read.
                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal((IWorkflowContext)CreateWorkflowContext(), HorizontalSpacing, DataSource);
            }
        }

        [XmlAttribute]
        public string MinimumItemWidth { get; set; }

        [XmlAttribute]
        public string MinimumItemHeight { get; set; }

        /// <summary>
        /// DefaultValue only lets XmlSerializer omit the attribute when it is Vertical; it does not
        /// assign the property.
        /// </summary>
        [XmlAttribute, System.ComponentModel.DefaultValue(OrientationEnum.Vertical)]
        public OrientationEnum Orientation { get; set; }
    }
}
