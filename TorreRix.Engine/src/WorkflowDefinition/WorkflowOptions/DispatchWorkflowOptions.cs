/*
 * Holds the dispatch API connection settings and works out which base URL and client credentials a
 * caller should use. The URL resolution prefers an explicit configured URL and otherwise builds
 * one from the licence code. The credential getters return the configured id or a built-in
 * fallback, and the configured secret as is.
 */
namespace TorreRix.Engine.WorkflowDefinition.WorkflowOptions
{
    using Core.Interfaces;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Core.ExtensionMethods;
    using Newtonsoft.Json;

    [XmlRoot(Namespace = "", IsNullable = false)]
    public sealed class DispatchWorkflowOptions : WorkflowOptionsBase
    {
        /// <summary>
        /// Format template whose single placeholder takes the lowercased licence code as a
        /// subdomain.
        /// </summary>
        public const string DefaultDispatchApiUrl = "https://{0}.dispatchapi.example/";

        private string dispatchApiBaseUrl;
        private string dispatchApiClientApplicationId;
        private string dispatchApiClientApplicationSecret;

        [XmlAttribute]
        public string DispatchApiBaseUrl
        {
            get { return this.dispatchApiBaseUrl; }
            set { this.dispatchApiBaseUrl = value; }
        }

        [XmlAttribute]
        public string DispatchApiClientApplicationId
        {
            get { return this.dispatchApiClientApplicationId; }
            set { this.dispatchApiClientApplicationId = value; }
        }

        [XmlAttribute]
        public string DispatchApiClientApplicationSecret
        {
            get { return this.dispatchApiClientApplicationSecret; }
            set { this.dispatchApiClientApplicationSecret = value; }
        }

        [XmlAnyElement()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object[] depreacatedFields;

        [XmlAnyAttribute()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Xml.XmlAttribute[] depreacatedAttributes;

        /// <summary>
        /// Returns early on a failed BaseCheck, so unmatched XML content is only checked for
        /// options that pass it.
        /// </summary>
        public IWorkflowResponse Check(WorkflowContext workflowContext)
        {
            var basicCheck = WorkflowValidator.BaseCheck(this, workflowContext);

            if (!basicCheck.Succeeded) return basicCheck;

            return ResponseFactory.DeprecatedCheck(depreacatedFields, depreacatedAttributes);
        }

        public string GetWebserviceUrl(string licenseCode)
        {
            if (!DispatchApiBaseUrl.IsNullOrWhiteSpace())
            {
                return DispatchApiBaseUrl;
            }

            if (licenseCode.IsNullOrWhiteSpace()) return null;

            return string.Format(DefaultDispatchApiUrl, (licenseCode).SafeToLower());
        }

        public string GetClientAppId()
        {
            // Only null triggers the built-in fallback; an empty string from the XML is returned
            // as it is.
            return this.DispatchApiClientApplicationId ?? "A9BA0D88-AB63-4186-8DE7-7256F885B806";
        }

        public string GetClientAppSecret()
        {
            // Has no fallback, so this is null whenever the attribute is absent.
            return this.DispatchApiClientApplicationSecret;
        }
    }
}
