using TorreRix.Engine.API.DispatchMobile.Logging;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels.DispatchMobile;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Core.Extensions;
using TorreRix.Engine.ViewModels;
namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Action that downloads barcode configuration data; AutoWaitScreen controls whether a wait
    /// screen is shown.
    /// </summary>
    [XmlRoot(ElementName = "DownloadBarcodeConfigurations", Namespace = "", IsNullable = false)]
    public sealed class DownloadBarcodeConfigurations : ProcessAction
    {

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool AutoWaitScreen { get; set; }

    }
}
