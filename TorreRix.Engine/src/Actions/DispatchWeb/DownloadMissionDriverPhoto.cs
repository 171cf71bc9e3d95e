/*
 * Fetches the driver information of one or more shipments from DispatchWeb and puts one view model
 * per driver into the screen history. RunCore sends one request per track id, each with Index 0,
 * and collects the results in the order of the ids. If the context has no screen history, the
 * collected drivers are dropped while the run still succeeds.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using TorreRix.Engine.API;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchWeb.Request;
using TorreRix.Engine.API.DispatchWeb.Response;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.Actions.DispatchWeb
{
    [XmlRoot("DownloadMissionDriverPhoto", Namespace = "", IsNullable = false)]
    public sealed class DownloadMissionDriverPhoto : ProcessAction, ITransportMissionSettings, IWaitScreenAction
    {
        #region DownloadDataAction Members
        [XmlAttribute, DefaultValue(false)]
        public bool ApplyOnMissionBeingCreated { get; set; }

        [XmlAttribute]
        public string TransportIds { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool EcranAttente { get; set; }
        #endregion

        /// <summary>
        /// When true, the first failed request ends the run with that failure and drops any drivers
        /// already collected; when false, failures are logged as warnings and skipped.
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool Bloquant { get; set; }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The driver of each shipment (track ids separated by ¤, tags replaced) with the photo becomes
            // an item of the iterator; a failed download stops only when Bloquant.
            List<SimpleValueViewModel> drivers = new List<SimpleValueViewModel>();
            foreach (string trackId in WorkflowEngine.ReplaceTagsInternal(context, this.TransportIds, this.DataSource).SplitStrings('¤', true, true))
            {
                WorkflowResponse<GetDriverInformationResponse> response = DispatchWebRequests.Send<GetDriverInformationResponse>(new GetDriverInformationRequest { IdTrack = trackId, Index = 0 }, this.EcranAttente, context);
                if (!response.Succeeded)
                {
                    if (this.Bloquant)
                    {
                        return response;
                    }

                    response.LogAsWarn(context);
                    continue;
                }

                drivers.Add(new SimpleValueViewModel(response.Data, context));
            }

            // When no id yields a driver, the screen history's view models are replaced with an
            // empty list.
            if (context.GetScreenHistory() != null)
            {
                context.GetScreenHistory().ViewModels = drivers;
            }

            return new WorkflowResponse { Succeeded = true };
        }
    }
}
