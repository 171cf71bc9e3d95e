/*
 * Downloads the absence reasons with an empty request. In the DownloadToCache callback it replaces
 * the cached reason list and records the update time in UTC.
 */
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Logging;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchMobile;
using System;
using TorreRix.Engine.API.DispatchMobile.Request;
namespace TorreRix.Engine.Actions.DispatchMobile
{
    [XmlRoot(ElementName = "DownloadAbsenceTypes", Namespace = "", IsNullable = false)]
    public sealed class DownloadAbsenceTypes : ProcessAction
    {
        #region Properties
        /// <summary>
        /// This property has no DefaultValue attribute, so XmlSerializer writes AutoWaitScreen even
        /// when it is false.
        /// </summary>
        [XmlAttribute]
        public bool AutoWaitScreen { get; set; }
        #endregion

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The absence reasons (code and label) replace the cached list.
            return MobileDispatchHelpers.DownloadToCache<GetAbsenceReasonResponseType>(new RequestType(), this.AutoWaitScreen, context, (cache, data) =>
            {
                cache.AbsenceReasonList = data.AbsenceReasonCode;
                // The time is taken when the list is stored, after the download has completed.
                cache.AbsenceReasonListLastUpdateUtc = DateTime.UtcNow;
            });
        }
    }
}
