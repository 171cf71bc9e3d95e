/*
 * Sends an empty request for dispute types through MobileDispatchHelpers.DownloadToCache, passing
 * AutoWaitScreen along. In the callback that helper is given, it copies the returned disputes into
 * the mobile cache and stamps the refresh time.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.Interfaces;
using System;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchMobile.Response;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Download <see cref="IList{T}" /> of <see cref="Dispute"/> objects.
    /// </summary>
    [XmlRoot("DownloadDisputes", Namespace = "", IsNullable = false)]
    public sealed class DownloadDisputes :
        ProcessAction
    {
        /// <summary>
        /// Backing field that starts at false, matching DefaultValue(false), so the XML serializer
        /// leaves the attribute out when it is unchanged.
        /// </summary>
        private bool _autoWaitScreen;

        /// <summary>
        /// Gets or sets a flag to automatically manage the system busy screen
        /// during the download.
        /// </summary>
        [DefaultValue(false)]
        [XmlAttribute]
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
            return MobileDispatchHelpers.DownloadToCache<GetDisputesTypesResponse>(new RequestType(), this.AutoWaitScreen, context, (cache, data) =>
            {
                cache.DisputeList = data.Disputes;
                // Stamped in UTC when the callback runs, not taken from the server, so it records
                // when this device last refreshed the list.
                cache.DisputeListLastUpdateUtc = DateTime.UtcNow;
            });
        }
    }
}
