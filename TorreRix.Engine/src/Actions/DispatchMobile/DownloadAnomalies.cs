/*
 * Downloads the anomaly types with an empty request. In the DownloadToCache callback it replaces
 * the cached anomaly list and records when it was stored. Nothing in the request varies, so every
 * run fetches the whole list.
 */
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.API.DispatchMobile.Logging;
using TorreRix.Engine.ViewModels.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.Extensions;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.ViewModels;
using System;
using TorreRix.Engine.API.DispatchMobile.Request;
namespace TorreRix.Engine.Actions.DispatchMobile
{
    [XmlRoot(ElementName = "DownloadAnomalies", Namespace = "", IsNullable = false)]
    public sealed class DownloadAnomalies : ProcessAction
    {
        #region Properties
        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool AutoWaitScreen { get; set; }
        #endregion

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The anomaly types replace the cached list that the anomaly controls read.
            return MobileDispatchHelpers.DownloadToCache<GetAnomaliesTypesResponse>(new RequestType(), this.AutoWaitScreen, context, (cache, data) =>
            {
                cache.AnomalyList = data.Anomalies;
                // The UTC time is set right after the list, so the recorded time matches the data
                // now in the cache.
                cache.AnomalyListLastUpdateUtc = DateTime.UtcNow;
            });
        }
    }
}
