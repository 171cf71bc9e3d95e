/*
 * Defines a panel that shows HTML built from the stored Content attribute. Initialize optionally
 * replaces tags against DataSource and passes the text to the subclass's SetHtmlContent. The
 * write-only CurrentContent setter pushes new text through the same method.
 */
namespace TorreRix.Engine.Controls
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using TorreRix.Engine.Core;
    using TorreRix.Engine.Core.Attributes;
    using TorreRix.Engine.Core.Interfaces;
    using Newtonsoft.Json;

    public abstract class HtmlPanelAbstract : FlowControl
    {
        /// <summary>
        /// Matches the attribute's DefaultValue(true), so a newly created panel substitutes tags by
        /// default.
        /// </summary>
        protected HtmlPanelAbstract()
        {
            ReplaceTags = true;
        }

        #region CurrentContent
        string content;

        [EditorBrowsable(EditorBrowsableState.Never), XmlAttribute]
        public string Content { get { return content; } set { content = value; } }

        /// <summary>
        /// Write-only; a null value becomes an empty string before it is handed to SetHtmlContent.
        /// </summary>
        [WorkflowControlPropertyWriteAccess(true)]
        [EditorBrowsable(EditorBrowsableState.Never), XmlIgnore, JsonIgnore]
        internal string CurrentContent { set { SetHtmlContent(value ?? string.Empty); } }

        /// <summary>
        /// When ReplaceTags is false, Content is passed on unchanged, including null.
        /// </summary>
        protected IWorkflowResponse Initialize(WorkflowContext workflowContext)
        {
            return SetHtmlContent(ReplaceTags ? WorkflowEngine.ReplaceTagsInternal(workflowContext, Content, DataSource) : Content);
        }
        protected abstract IWorkflowResponse SetHtmlContent(string content);

        /// <summary>
        /// List-based filling is not supported and throws.
        /// </summary>
        internal override IWorkflowResponse FillData(FillDataContext workflowContext, IList viewModels)
        {
            throw new NotSupportedException();
        }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext)
        {
            return new WorkflowResponse() { Succeeded = true };
        }

        #endregion

        bool replaceTags;
        [XmlAttribute, DefaultValue(true)]
        public bool ReplaceTags { get { return replaceTags; } set { replaceTags = value; } }
    }
}
