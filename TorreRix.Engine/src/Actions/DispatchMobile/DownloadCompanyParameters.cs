using System.ComponentModel;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using System;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Download <see cref="CompanyParameters" /> from Dispatch Mobile
    /// </summary>
    [XmlRoot("DownloadCompanyParameters", Namespace = "", IsNullable = false)]
    public sealed class DownloadCompanyParameters : ProcessAction
    {
        /// <summary>
        /// Default false, so the busy screen is not managed here unless the workflow asks for it.
        /// </summary>
        private bool _autoWaitScreen;

        /// <summary>
        /// Gets or sets a flag to automatically manage the system busy screen
        /// during the download.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AutoWaitScreen
        {
            get { return _autoWaitScreen; }
            set { _autoWaitScreen = value; }
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            return MobileDispatchHelpers.DownloadToCache<GetCompanyParametersResponseType>(new RequestType(), this.AutoWaitScreen, context, (cache, data) => cache.CompanyConfig = data.CompanyParameters);
        }
    }
}
