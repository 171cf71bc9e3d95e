using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Extensions;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Extensions;
using TorreRix.Engine.Interfaces.Offline;
using TorreRix.Engine.Resources;
using TorreRix.Engine.ViewModels.DispatchMobile;
using System;
using System.Linq;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Core;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Download <see cref="IList{T}" /> of <see cref="DepositViewModel"/> objects.
    /// </summary>
    [XmlRoot("DownloadDeposits", Namespace = "", IsNullable = false)]
    public sealed class DownloadDeposits :
        ProcessAction
    {
        /// <summary>
        /// Holds one merged string of address ids, which tags may fill in at run time.
        /// </summary>
        private string _addressIds;

        /// <summary>
        /// Gets or sets the application merged <see cref="string" />
        /// addresses ids to download the deposits.
        /// </summary>
        [XmlAttribute]
        public string AddressIds
        {
            get
            {
                string result;
                result = this._addressIds;
                return result;
            }
            set
            {
                this._addressIds = value;
            }
        }

        private bool _autoWaitScreen;

        /// <summary>
        /// Gets or sets a flag to automatically manage the system busy screen
        /// during the download.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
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

        /// <summary>
        /// Initialization always resets AutoWaitScreen to false, overriding any value read from the
        /// workflow, because this process manages the wait screen itself.
        /// </summary>
        internal override IWorkflowResponse Validate(WorkflowContext context)
        {
            // Wait screen management only by this process
            this.AutoWaitScreen = false;
            return base.Validate(context);
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The deposit balances of the given addresses (tags replaced) replace the cached ones.
            GetAddressDepositBalanceRequest request = new GetAddressDepositBalanceRequest
            {
                AddressIds = WorkflowEngine.ReplaceTagsInternal(context, this.AddressIds, this.DataSource).SplitIntegers(context)
            };
            return MobileDispatchHelpers.DownloadToCache<GetAddressDepositBalanceResponse>(request, this.AutoWaitScreen, context, (cache, data) => cache.SynthesesConsignes = data.DepositBalances);
        }
    }
}
