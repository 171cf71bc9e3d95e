/*
 * Defines a list-box control base whose height settings are stored as tag-bearing strings and
 * resolved against DataSource with a fresh workflow context on every read, so results follow the
 * current data rather than being cached. Filling without view models reports success and does
 * nothing, while the list-based fill and SetActiveState throw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using TorreRix.Engine.Core.Interfaces;
using Newtonsoft.Json;
using TorreRix.Engine.API.Common;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core;
using TorreRix.Engine.Interfaces.Controls;

namespace TorreRix.Engine.Controls.DispatchMobile
{
    public abstract partial class PackageSynthesisListBoxAbstract: FlowControl, ISlidableControl, ISizableControl, IHeightControl
    {
        [DefaultValue(false)]
        [XmlAttribute]
        public bool ShowScrollbar { get; set; }

        /// <summary>
        /// Each call builds a new view model from a new workflow context, so nothing is shared
        /// between calls.
        /// </summary>
        protected PackageSynthesisListBoxAbstract.ViewModel GetViewToDisplay()
        {
            return new PackageSynthesisListBoxAbstract.ViewModel(CreateWorkflowContext());
        }

        /// <summary>
        /// This control cannot be filled from a supplied list of view models, and any caller taking
        /// that path gets NotSupportedException.
        /// </summary>
        internal override IWorkflowResponse FillData(FillDataContext workflowContext, System.Collections.IList viewModels)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Succeeds without loading anything, so a plain fill leaves the control's state unchanged.
        /// </summary>
        internal override IWorkflowResponse FillData(FillDataContext workflowContext)
        {
            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// Enabling or disabling is not supported, so any call throws.
        /// </summary>
        protected internal override void SetActiveState(bool isEnabled, WorkflowContext workflowContext) 
        {
            throw new NotSupportedException();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        public string FixedHeight { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public int? ComputedFixedHeight
        {
            get
            {
                // Tags in FixedHeight are replaced against DataSource, then the text is converted
                // through FlowNumeric to a nullable int.
                var context = CreateWorkflowContext();
                var s = FixedHeight;
                return (FlowNumeric)WorkflowEngine.ReplaceTagsInternal(context, s, DataSource);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        public string HeightPercent { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public int? ComputedHeightPercent
        {
            get
            {
                var context = CreateWorkflowContext();
                var s = HeightPercent;
                return (FlowNumeric)WorkflowEngine.ReplaceTagsInternal(context, s, DataSource);
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public bool AutoHeight { get; set; }
    }
}
