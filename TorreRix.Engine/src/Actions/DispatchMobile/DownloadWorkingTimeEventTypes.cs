/*
 * Downloads the working-time event types with an empty RequestType and stores them in the cache,
 * together with the UTC time of storage, through MobileDispatchHelpers.DownloadToCache.
 */
using System.Xml.Serialization;
using System;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    [XmlRoot("DownloadWorkingTimeEventTypes", Namespace = "", IsNullable = false)]
    public sealed class DownloadWorkingTimeEventTypes : ProcessAction
    {
        private bool autoWaitScreen;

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
            // The working-time event types (start, break, end ...) replace the cached list.
            return MobileDispatchHelpers.DownloadToCache<GetTimeManagementTypesResponseType>(new RequestType(), this.AutoWaitScreen, context, (cache, data) =>
            {
                cache.TypesDeDeclarationTempsDeService = data.TimeManagementTypes;
                // The timestamp is taken inside the callback, after the answer has arrived, so it
                // records when the cached list was last refreshed.
                cache.TypesDeDeclarationTempsDeServiceLastUpdateUtc = DateTime.UtcNow;
            });
        }
    }
}
