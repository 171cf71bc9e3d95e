/*
 * Holds ASP.NET Core settings for a workflow, namely a base website URL and a flag for suspending
 * between action retries, and validates them.
 */
using TorreRix.Engine.Core.Interfaces;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace TorreRix.Engine.WorkflowDefinition.WorkflowOptions
{
    [XmlRoot("AspNetCoreOptions", Namespace = "", IsNullable = false)]
    public sealed class AspNetCoreOptions : WorkflowOptionsBase
    {
        private string websiteBaseUrl;
        private bool suspendProcessBetweenActionRetry;

        [XmlAttribute]
        public string WebsiteBaseUrl
        {
            get
            {
                return websiteBaseUrl;
            }
            set
            {
                websiteBaseUrl = value;
            }
        }

        /// <summary>
        /// This attribute is omitted from the serialized XML when the flag is false.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool SuspendProcessBetweenActionRetry
        {
            get
            {
                return suspendProcessBetweenActionRetry;
            }
            set
            {
                suspendProcessBetweenActionRetry = value;
            }
        }

        /// <summary>
        /// These capture unmapped child elements and attributes for the deprecation warning in
        /// Check, and EditorBrowsable hides them from code completion.
        /// </summary>
        [XmlAnyElement]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object[] depreacatedFields;

        [XmlAnyAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public XmlAttribute[] depreacatedAttributes;

        /// <summary>
        /// General validation runs first and its failure is returned unchanged; only a passing
        /// check goes on to the deprecation warning result built from the captured leftovers.
        /// </summary>
        public IWorkflowResponse Check(WorkflowContext workflowContext)
        {
            var workflowResponse = WorkflowValidator.Check(this, workflowContext);
            if (!workflowResponse.Succeeded)
            {
                return workflowResponse;
            }
            return ResponseFactory.TryWarnElementAttributesDeprecationInternal(depreacatedFields, depreacatedAttributes);
        }
    }
}
