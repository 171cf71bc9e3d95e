namespace TorreRix.Engine.Controllers.API.DispatchStore
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    using Newtonsoft.Json;

    /// <summary>
    /// Workflow update parameters
    /// </summary>
    public class WorkflowUpdate
    {
        /// <summary>
        /// Plain field with internal accessors, so the required flag is not a public member.
        /// </summary>
        private bool required;

        /// <summary>
        /// Gets whether the update is required
        /// </summary>
        internal bool GetRequired()
        {
            return this.required;
        }

        /// <summary>
        /// Sets whether the update is required
        /// </summary>
        internal void SetRequired(bool value)
        {
            this.required = value;
        }

        /// <summary>
        /// Workflow contents are ignored by both the JSON and XML serializers and are set only
        /// inside this assembly.
        /// </summary>
        private string workflowcontents;

        /// <summary>
        /// Gets the worflow content
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public string WorkflowContents
        {
            get { return workflowcontents; }
            internal set { this.workflowcontents = value; }
        }

        private string workflowname;

        /// <summary>
        /// Gets the workflow name
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public string WorkflowName
        {
            get { return this.workflowname; }
            internal set { this.workflowname = value; }
        }

        /// <summary>
        /// Version number of the offered workflow; defaults to zero until it is set.
        /// </summary>
        private int workflowversion;

        /// <summary>
        /// Gets the workflow version
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public int WorkflowVersion
        {
            get { return this.workflowversion; }
            internal set { this.workflowversion = value; }
        }

        /// <summary>
        /// May be null until set internally; the getter returns the shared list, not a copy.
        /// </summary>
        private List<UpdateFile> files;

        /// <summary>
        /// Workflow files
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public List<UpdateFile> Files
        {
            get { return this.files; }
            internal set { this.files = value; }
        }

        /// <summary>
        /// Workflow engine
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public WorkflowEngine Engine { get; internal set; }

        /// <summary>
        /// Workflow update file
        /// </summary>
        public class UpdateFile
        {

            private string filename;

            /// <summary>
            /// Gets the file name
            /// </summary>
            [JsonIgnore]
            [XmlIgnore]
            public string Filename
            {
                get { return this.filename; }
                internal set { this.filename = value; }
            }

            private string downloadUrl;

            /// <summary>
            /// Gets the download URL
            /// </summary>
            [JsonIgnore]
            [XmlIgnore]
            public string DownloadUrl
            {
                get { return this.downloadUrl; }
                internal set { this.downloadUrl = value; }
            }
        }
    }
}
