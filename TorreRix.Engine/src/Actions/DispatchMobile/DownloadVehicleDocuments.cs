/*
 * Downloads the documents of one vehicle, optionally limited to a set of document codes, and
 * stores them in the driver cache through MobileDispatchHelpers.DownloadToCache. Workflow tags in
 * both attributes are replaced before the request is built. The resolved vehicle code is then used
 * both as the request value and as the cache key.
 */
using System.Xml.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    [XmlRoot("DownloadVehicleDocuments", Namespace = "", IsNullable = false)]
    public sealed class DownloadVehicleDocuments : ProcessAction
    {
        private string vehicleCode;

        /// <summary>
        /// Holds document codes separated by '¤'; the text may contain workflow tags, which are
        /// replaced at run time.
        /// </summary>
        private string documentCodes;

        private bool autoWaitScreen;

        [XmlAttribute]
        public string VehicleCode
        {
            get
            {
                string result = vehicleCode;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                vehicleCode = value;
            }
        }

        [XmlAttribute]
        public string DocumentCodes
        {
            get
            {
                string result = documentCodes;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                documentCodes = value;
            }
        }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool AutoWaitScreen
        {
            get
            {
                bool result = autoWaitScreen;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                autoWaitScreen = value;
            }
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The documents of one vehicle are kept in the cache under its code, replacing earlier ones.
            string vehicleCode = WorkflowEngine.ReplaceTagsInternal(context, this.VehicleCode, this.DataSource);
            // DocumentCodes is resolved and then split on '¤' into the list of codes sent with the
            // request.
            GetVehicleDocumentsRequest request = new GetVehicleDocumentsRequest
            {
                VehicleCode = vehicleCode,
                DocumentsCodes = WorkflowEngine.ReplaceTagsInternal(context, this.DocumentCodes, this.DataSource).SplitStrings('¤', true, true)
            };
            // The cache key is the tag-resolved code captured above, not the raw VehicleCode
            // attribute. A null Documents list is stored as an empty list, so an answer without
            // documents still overwrites what was cached for that vehicle.
            return MobileDispatchHelpers.DownloadToCache<GetVehicleDocumentsResponse>(request, this.AutoWaitScreen, context, (cache, data) =>
                cache.VehiclesDocuments.Set(vehicleCode, new FlowList<VehicleDocument>(data.Documents ?? new List<VehicleDocument>())));
        }
    }
}
