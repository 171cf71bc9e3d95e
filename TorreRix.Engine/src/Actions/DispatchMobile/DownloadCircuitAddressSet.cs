using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Extensions;
using TorreRix.Engine.Extensions;
using TorreRix.Engine.Interfaces.Actions;

using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Download <see cref="IList{T}" /> of <see cref="CircuitAddress"/> objects.
    /// </summary>
    [XmlRoot("DownloadCircuitAddressSet", Namespace = "", IsNullable = false)]
    public sealed partial class DownloadCircuitAddressSet :
        ProcessAction
    {
        /// <summary>
        /// Initializes a new instance of <see cref="DownloadCircuitAddressSet" />.
        /// </summary>
        public DownloadCircuitAddressSet()
        {
            // The constructor sets these flags to match their DefaultValue(true) attributes,
            // because XmlSerializer skips writing a value equal to the declared default, so the
            // field must already hold it when the attribute is absent on load.
            AutoWaitScreen = true;
            LoadExternalAddressCodes = true;
        }
        private string _circuitAddressCode;

        /// <summary>
        /// Gets or sets the circuit address code.
        /// </summary>
        [XmlAttribute]
        public string CircuitAddressCode
        {
            get
            {
                string result;
                result = this._circuitAddressCode;
                return result;
            }
            set
            {
                this._circuitAddressCode = value;
            }
        }

        private string _agencyCode;

        /// <summary>
        /// Gets or sets the agency code.
        /// </summary>
        [XmlAttribute]
        public string AgencyCode
        {
            get
            {
                string result;
                result = this._agencyCode;
                return result;
            }
            set
            {
                this._agencyCode = value;
            }
        }

        private bool _autoWaitScreen;

        /// <summary>
        /// Gets or sets a flag to automatically manage the system busy screen
        /// during the download.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(true)]
        public bool AutoWaitScreen
        {
            get
            {
                bool result;
                result = this._autoWaitScreen;
                return result;
            }
            set
            {
                this._autoWaitScreen = value;
            }
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // Tags are resolved at run time, so a code that passed Validate can still come out
            // empty here; the check is repeated on the resolved value.
            string circuitAddressCode = WorkflowEngine.ReplaceTagsInternal(context, this.CircuitAddressCode, base.DataSource);
            if (circuitAddressCode.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = Resources.StringResources.DownloadCircuitAddressSet_NoCircuitAddressCodeError
                };
            }

            // Same rule as the circuit code: an agency code that resolves to empty or whitespace
            // fails before any request is sent.
            string agencyCode = WorkflowEngine.ReplaceTagsInternal(context, this.AgencyCode, base.DataSource);
            if (agencyCode.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = Resources.StringResources.DownloadCircuitAddressSet_NoAgencyCodeError
                };
            }

            // LoadExternalAddressCodes and AppendMode are not passed here; only
            // LoadAddressConstraints and AutoWaitScreen reach the request.
            WorkflowResponse<List<CircuitAddress>> response = MobileDispatchHelpers.GetCircuitAddressSet(context, circuitAddressCode, agencyCode, this.LoadAddressConstraints, this.AutoWaitScreen);
            if (!response.Succeeded)
            {
                // A failed download is returned as is, so OnDataLoaded only ever runs with a
                // successful response.
                return response;
            }
            return this.OnDataLoaded(response.Data, context);
        }

        /// <summary>
        /// Validate checks the raw attribute text before tags are replaced, so a tag that later
        /// resolves to empty is only caught in RunCore.
        /// </summary>
        internal override IWorkflowResponse Validate(WorkflowContext context)
        {
            if (this.CircuitAddressCode.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = Resources.StringResources.DownloadCircuitAddressSet_NoCircuitAddressCodeError
                };
            }

            if (this.AgencyCode.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = Resources.StringResources.DownloadCircuitAddressSet_NoAgencyCodeError
                };
            }

            return base.Validate(context);
        }

        /// <summary>
        /// Names the action to move to when the downloaded set has no addresses.
        /// </summary>
        private string _onEmptyCircuitAddressSet;

        /// <summary>
        /// Gets or sets the action code to move when there are no addresses in this circuit set.
        /// </summary>
        [XmlAttribute]
        public string OnEmptyCircuitAddressSet
        {
            get
            {
                string result;
                result = this._onEmptyCircuitAddressSet;
                return result;
            }
            set
            {
                this._onEmptyCircuitAddressSet = value;
            }
        }

        /// <summary>
        /// Gets or sets a flag to indicate if it should use load externam uses codes
        /// whenever available.
        /// </summary>
        /// <value>
        /// <b>true</b> to load and use external address codes;
        /// otherwise, <b>false</b>.
        /// </value>
        [XmlAttribute]
        [DefaultValue(true)]
        public bool LoadExternalAddressCodes
        {
            get
            {
                bool result;
                result = this._loadExternalAddressCodes;
                return result;
            }
            set
            {
                this._loadExternalAddressCodes = value;
            }
        }
        /// <summary>
        /// This flag defaults to true through the constructor, unlike AppendMode and
        /// LoadAddressConstraints, which stay false.
        /// </summary>
        private bool _loadExternalAddressCodes;

        /// <summary>
        /// Gets or sets a flag to indicate if addresses should override or
        /// be appended to the result set.
        /// </summary>
        [DefaultValue(false)]
        [XmlAttribute]
        public bool AppendMode
        {
            get
            {
                bool result;
                result = this._appendMode;
                return result;
            }
            set
            {
                this._appendMode = value;
            }
        }
        private bool _appendMode;

        /// <summary>
        /// Gets or sets a flag to indicate if it should load all constraints from the addresses
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool LoadAddressConstraints
        {
            get
            {
                bool result;
                result = this._loadAddressConstraints;
                return result;
            }
            set
            {
                this._loadAddressConstraints = value;
            }
        }
        private bool _loadAddressConstraints;

        /// <summary>
        /// The circuit's addresses replace the cached circuit (or join it with AppendMode); an empty
        /// circuit runs OnEmptyCircuitAddressSet.
        /// </summary>
        private IWorkflowResponse OnDataLoaded(List<CircuitAddress> addresses, WorkflowContext context)
        {
            if (addresses.IsCollectionNullOrEmpty())
            {
                return this.OnEmptyCircuitAddressSet.IsNullOrWhiteSpace()
                    ? new WorkflowResponse { Succeeded = true }
                    : WorkflowEngine.Exec(this.OnEmptyCircuitAddressSet, context, this.DataSource);
            }

            MobileCache cache = MobileDispatchHelpers.GetDriverContext(context).Cache;
            if (this.AppendMode)
            {
                cache.CircuitAddressSet.AddRange(addresses);
            }
            else
            {
                cache.CircuitAddressSet = addresses;
            }

            return new WorkflowResponse { Succeeded = true };
        }
    }
}
