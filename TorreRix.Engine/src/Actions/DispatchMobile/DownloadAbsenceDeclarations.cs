/*
 * Downloads the current driver's absence declarations with an empty request. In the
 * DownloadToCache callback it replaces the cached list and records when it was stored. Nothing in
 * the request varies, so every run fetches the whole list.
 */
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Logging;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchMobile;
using System;
namespace TorreRix.Engine.Actions.DispatchMobile
{
    [XmlRoot(ElementName = "DownloadAbsenceDeclarations", Namespace = "", IsNullable = false)]
    public sealed class DownloadAbsenceDeclarations : ProcessAction
    {
        #region Properties
        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool AutoWaitScreen { get; set; }
        #endregion


        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The driver's absence declarations replace the cached list.
            return MobileDispatchHelpers.DownloadToCache<GetCurrentDriverAbsenceDeclarationResponseType>(new RequestType(), this.AutoWaitScreen, context, (cache, data) =>
            {
                cache.AbsenceList = data.AbsenceList;
                // The time is taken in UTC from the local clock when the data is stored, not when
                // the request was sent.
                cache.AbsenceListLastUpdateUtc = DateTime.UtcNow;
            });
        }
    }
}
