using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Logging;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchMobile;
namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Action that downloads the vehicle types available to the driver; AutoWaitScreen controls
    /// whether a wait screen is shown.
    /// </summary>
    [XmlRoot(ElementName = "DownloadAvailableVehicleTypes", Namespace = "", IsNullable = false)]
    public sealed class DownloadAvailableVehicleTypes : ProcessAction
    {
        #region Properties

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool AutoWaitScreen { get; set; }

        #endregion
    }
}
