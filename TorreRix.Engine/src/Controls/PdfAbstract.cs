/*
 * Serves as a base for a control that displays a PDF file whose path comes from the NomFichierPdf
 * tag expression. Initialize resolves that expression against DataSource and hands any non-blank
 * result to the subclass's OpenFile; a blank result succeeds without opening anything.
 * ResetControl simply re-runs Initialize. The control writes no data back, so the plain FillData
 * always succeeds, and the height settings are strings evaluated afresh on each read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using IWorkflowResponse = TorreRix.Engine.Core.Interfaces.IWorkflowResponse;
namespace TorreRix.Engine.Controls
{
    public abstract class PdfAbstract : FlowControl, ISlidableControl, ISizableControl, TorreRix.Engine.Interfaces.Controls.IHeightControl, TorreRix.Engine.Interfaces.Controls.IResetableControl
    {
        /// <summary>
        /// The overload taking a list of view models is not supported here and throws.
        /// </summary>
        internal override IWorkflowResponse FillData(FillDataContext workflowContext, IList viewModels)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// There is nothing to copy into business data, so this always reports success.
        /// </summary>
        internal override IWorkflowResponse FillData(FillDataContext workflowContext)
        {
            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// Re-evaluates the path against the current data, so a reset can open a different file
        /// than before.
        /// </summary>
        public IWorkflowResponse ResetControl(WorkflowContext workflowContext)
        {
            return Initialize(workflowContext);
        }

        protected IWorkflowResponse Initialize(WorkflowContext workflowContext)
        {
            var path = WorkflowEngine.ReplaceTagsInternal(workflowContext, NomFichierPdf, DataSource);
            // A blank path means there is nothing to show, which counts as success rather than an
            // error.
            if (path.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse { Succeeded = true };
            }
            return OpenFile(path, workflowContext);
        }

        /// <summary>
        /// Receives the tag-resolved, non-blank path; whatever this returns becomes the result of
        /// Initialize and ResetControl.
        /// </summary>
        protected abstract IWorkflowResponse OpenFile(string localPath, WorkflowContext workflowContext);

        [XmlAttribute]
        public string NomFichierPdf { get; set; }

        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string FixedHeight { get; set; }

        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnoreAttribute]
        public int? ComputedFixedHeight
        {
            get
            {
                // Builds a fresh context and re-evaluates FixedHeight on every read, converting
                // the resolved text through FlowNumeric.
                var workflowContext = this.CreateWorkflowContext();
                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(workflowContext, this.FixedHeight, this.DataSource);
            }
        }

        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string HeightPercent { get; set; }

        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnoreAttribute]
        public int? ComputedHeightPercent
        {
            get
            {
                // Evaluated the same way as ComputedFixedHeight, but from HeightPercent.
                var workflowContext = this.CreateWorkflowContext();
                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(workflowContext, this.HeightPercent, this.DataSource);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnoreAttribute]
        public bool AutoHeight { get; set; }
    }
}
