/*
 * Downloads vehicles, optionally limited to the codes in VehicleCodes, and stores the answer as
 * the cache's vehicle list through MobileDispatchHelpers.DownloadToCache.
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
    [XmlRoot("DownloadVehicles", Namespace = "", IsNullable = false)]
    public sealed class DownloadVehicles : ProcessAction
    {
        /// <summary>
        /// Holds vehicle codes separated by '¤'; the text may contain workflow tags.
        /// </summary>
        private string vehicleCodes;

        private bool autoWaitScreen;

        [XmlAttribute]
        public string VehicleCodes
        {
            get
            {
                string result = vehicleCodes;
                while (true)
                {
                    return result;
                }
            }
            set
            {
                vehicleCodes = value;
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
            // With VehicleCodes set (tags replaced), only the vehicles of those codes are asked for.
            GetVehiclesRequest request = new GetVehiclesRequest
            {
                VehiclesCodes = WorkflowEngine.ReplaceTagsInternal(context, this.VehicleCodes, this.DataSource).SplitStrings('¤', true, true)
            };
            // The whole list is assigned, not merged. After a download filtered by codes, the
            // cache therefore holds only the vehicles returned for those codes.
            return MobileDispatchHelpers.DownloadToCache<GetVehiclesResponse>(request, this.AutoWaitScreen, context, (cache, data) => cache.Vehicles = data.Vehicles);
        }
    }
}
