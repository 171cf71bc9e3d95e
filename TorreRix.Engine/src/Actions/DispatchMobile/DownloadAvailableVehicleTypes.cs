/*
 * Downloads the vehicle types available to the user with an empty request and stores them in the
 * cache through the DownloadToCache callback.
 */
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Logging;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchMobile;
using System;
using TorreRix.Engine.API.DispatchMobile.Request;
namespace TorreRix.Engine.Actions.DispatchMobile
{
    [XmlRoot(ElementName = "DownloadAvailableVehicleTypes", Namespace = "", IsNullable = false)]
    public sealed class DownloadAvailableVehicleTypes : ProcessAction
    {
        #region Properties

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool AutoWaitScreen { get; set; }

        #endregion

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The vehicle types the driver may use replace the cached list.
            return MobileDispatchHelpers.DownloadToCache<GetUserAvailableVehicleTypesResponse>(new RequestType(), this.AutoWaitScreen, context, (cache, data) => cache.TypesDeVehiculeDisponibles = data.Resources);
        }
    }
}
