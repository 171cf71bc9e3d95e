/*
 * Downloads the barcode configurations with an empty request. In the DownloadToCache callback it
 * replaces the cached configuration list and records in UTC when it was stored.
 */
using TorreRix.Engine.API.DispatchMobile.Logging;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels.DispatchMobile;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Core.Extensions;
using TorreRix.Engine.ViewModels;
using System;
namespace TorreRix.Engine.Actions.DispatchMobile
{
    [XmlRoot(ElementName = "DownloadBarcodeConfigurations", Namespace = "", IsNullable = false)]
    public sealed class DownloadBarcodeConfigurations : ProcessAction
    {

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool AutoWaitScreen { get; set; }


        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The barcode formats the scan actions decode with replace the cached list.
            return MobileDispatchHelpers.DownloadToCache<GetBarcodeConfigurationsResponseType>(new RequestType(), this.AutoWaitScreen, context, (cache, data) =>
            {
                cache.ConfBarcodes = data.BarcodeConfigurations;
                // The time is set after the assignment, so it marks the moment the new
                // configurations entered the cache.
                cache.ConfBarcodesLastUpdateUtc = DateTime.UtcNow;
            });
        }
    }
}
