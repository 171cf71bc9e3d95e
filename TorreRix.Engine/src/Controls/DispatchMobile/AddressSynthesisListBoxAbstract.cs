using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Controls;
using TorreRix.Engine.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorreRix.Engine.Controls.DispatchMobile
{
    /// <summary>
    /// Affiche une liste des synthèses d'adresses que le livreur doit déposer dans la boîte aux lettres de la personne.
    /// Un ou plusieurs adresses peuvent être affichées. Dans le cas de plusieurs adresses, la première adresse est celle du DL.
    /// Les adresses suivantes sont des adresses de collecte.
    /// Toujours affiché, mais parfois vide.
    /// </summary>
    public abstract partial class AddressSynthesisListBoxAbstract
            : FlowControl,
              ISlidableControl, ISizableControl, IHeightControl
    {
        /// <summary>
        /// Activation by state is not handled for this list and always throws
        /// NotSupportedException.
        /// </summary>
        protected internal override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Filling without view models always reports success and loads nothing here.
        /// </summary>
        internal override IWorkflowResponse FillData(FillDataContext workflowContext)
        {
            return new WorkflowResponse {Succeeded = true};
        }

        /// <summary>
        /// Filling from a list of view models is not handled and always throws
        /// NotSupportedException.
        /// </summary>
        internal override IWorkflowResponse FillData(FillDataContext workflowContext, System.Collections.IList viewModels)
        {
            throw new NotSupportedException();
        }

        protected ViewModel GetViewToDisplay()
        {
            // The view is built from UniquementLesAnomalies and a fresh workflow context on every
            // call.
            ViewModel viewToDisplay = new ViewModel(UniquementLesAnomalies, CreateWorkflowContext());
            return viewToDisplay;
        }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool UniquementLesAnomalies { get; set; }
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ShowScrollbar { get; set; }
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string FixedHeight { get; set; }
        /// <summary>
        /// FixedHeight may hold tags, which are replaced against DataSource and a new workflow
        /// context on each read before conversion to a nullable integer.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public int? ComputedFixedHeight => (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), FixedHeight, DataSource);
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string HeightPercent { get; set; }
        /// <summary>
        /// HeightPercent is resolved the same way as FixedHeight, re-evaluated on every read.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public int? ComputedHeightPercent => (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), HeightPercent, DataSource);
        /// <summary>
        /// Neither XML nor JSON serialization keeps this flag, so it must be set at runtime.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public bool AutoHeight { get; set; }
    }
}
