/*
 * Groups transports into a linehaul and records the result on them and, optionally, in the
 * workflow context. RunCore loads the missions named by TransportIds, sends their internal ids
 * with the resolved label, then marks each loaded mission as inside the linehaul or as its
 * referent. The three Set flags then copy the linehaul id, label and representing transport id
 * into the current frame. Every step stops at the first failed response and returns it unchanged.
 */
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using System.Xml.Serialization;
using TorreRix.Engine.Interfaces.Actions;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.ViewModels.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Logging;
using TorreRix.Engine.Core.Extensions;
using BaseElementsLibrary;
using TorreRix.Engine.API.DispatchMobile.Exceptions;
using TorreRix.Engine.API.DispatchMobile.Progress;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Workflow action that groups transports into a linehaul; the Set flags choose which results
    /// are copied into the workflow context.
    /// </summary>
    [XmlRoot(ElementName = "CreateLinehaul", Namespace = "", IsNullable = false)]
    public sealed class CreateLinehaul : ProcessAction, ITransportsAddressAction
    {
        #region Properties

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool SetLinehaulLabelInContext { get; set; }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool SetLinehaulTransportIdInContext { get; set; }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool SetLinehaulIdInContext { get; set; }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool AutoWaitScreen { get; set; }

        /// <summary>
        /// Raw attribute text that may carry workflow tags.
        /// </summary>
        [XmlAttribute]
        public string TransportIds { get; set; }

        [XmlAttribute]
        public string Label { get; set; }

        #endregion Properties

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            var res = MissionLoader.GetMissions(this, this.TransportIds, context);
            // An empty but successful load is returned as it stands, so no request is sent and the
            // workflow sees success.
            if (!res.Succeeded || res.Data.IsCollectionNullOrEmpty())
            {
                return res;
            }

            // The ids sent are the loaded missions' InternalMissionID values, not the raw
            // attribute text; only Label goes through tag replacement against DataSource.
            var request = new CreateLinehaulRequest
            {
                Label = WorkflowEngine.ReplaceTagsInternal(context, this.Label, this.DataSource),
                TransportIds = res.Data.SafeConvertAll(x => x.InternalMissionID)
            };
            WorkflowResponse<CreateLinehaulResponse> wfr = MobileDispatchHelpers.SendRequest<CreateLinehaulResponse>(request, this.AutoWaitScreen, context);
            // On failure no mission is marked and the frame is not touched.
            if (!wfr.Succeeded)
            {
                return wfr;
            }

            // The selected transports are now inside the new linehaul; its id, label and representing
            // transport go into the current frame when asked.
            foreach (var trsp in res.Data)
            {
                // The server's TransportId picks the referent; for example, with missions 5, 7 and
                // 9 and TransportId 7, mission 7 becomes LinehaulReferent while 5 and 9 become
                // InsideLinehaul, all sharing one LinehaulId.
                trsp.Linehaul = new Linehaul { Id = wfr.Data.LinehaulId, Status = trsp.InternalMissionID == wfr.Data.TransportId ? LinehaulTransportStatus.LinehaulReferent : LinehaulTransportStatus.InsideLinehaul };
            }

            Frame frame = context.GetCurrentFrame();
            if (this.SetLinehaulIdInContext)
            {
                // Ids are written with SetNumeric and the label with SetText.
                frame.SetNumeric(ElementMetierEnum.AttributIdTraction, wfr.Data.LinehaulId);
            }

            if (this.SetLinehaulLabelInContext)
            {
                frame.SetText(ElementMetierEnum.AttributLibelleTraction, wfr.Data.LinehaulLabel);
            }

            if (this.SetLinehaulTransportIdInContext)
            {
                frame.SetNumeric(ElementMetierEnum.AttributIdOtRepresentantTraction, wfr.Data.TransportId);
            }

            // Success carries no data, so callers read results from the missions or the frame.
            return new WorkflowResponse { Succeeded = true };
        }
    }
}
