namespace TorreRix.Engine.Controllers.API.DispatchStore
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    using Newtonsoft.Json;

    /// <summary>
    /// Application update parameters
    /// </summary>
    public class ApplicationUpdate
    {

        /// <summary>
        /// Plain field with internal accessor methods rather than a property, so the flag is not
        /// exposed as a public member.
        /// </summary>
        private bool mandatory;

        /// <summary>
        /// Gets whether the update is mandatory
        /// </summary>
        internal bool GetMandatory()
        {
            return this.mandatory;
        }

        /// <summary>
        /// Sets whether the update is mandatory
        /// </summary>
        internal void SetMandatory(bool value)
        {
            this.mandatory = value;
        }

        /// <summary>
        /// Build number of the offered update; only code in this assembly can read or set it.
        /// </summary>
        private int buildNumber;

        /// <summary>
        /// Gets the build number of the update
        /// </summary>
        internal int GetBuildNumber()
        {
            return this.buildNumber;
        }

        /// <summary>
        /// Sets the build number of the update
        /// </summary>
        internal void SetBuildNumber(int value)
        {
            this.buildNumber = value;
        }

        /// <summary>
        /// Version code is public to read but set only inside this assembly.
        /// </summary>
        private string versioncode;

        /// <summary>
        /// Gets the version code of the update
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public string VersionCode
        {
            get { return this.versioncode; }
            internal set { this.versioncode = value; }
        }

        /// <summary>
        /// May be null until set internally; callers should check before enumerating.
        /// </summary>
        private List<UpdateFile> files;

        /// <summary>
        /// Gets files associated with this update
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public List<UpdateFile> Files
        {
            // Returns the same list instance, so changes made by a caller are seen by every other
            // holder of this update.
            get { return this.files; }
            internal set { this.files = value; }
        }

        /// <summary>
        /// Application update file
        /// </summary>
        public class UpdateFile
        {

            private string filename;

            /// <summary>
            /// Gets the file name
            /// </summary>
            [XmlIgnore]
            [JsonIgnore]
            public string Filename
            {
                get { return this.filename; }
                internal set { this.filename = value; }
            }

            private string downloadUrl;

            /// <summary>
            /// Gets the download URL
            /// </summary>
            [XmlIgnore]
            [JsonIgnore]
            public string DownloadUrl
            {
                get { return this.downloadUrl; }
                internal set { this.downloadUrl = value; }
            }
        }
    }
}
