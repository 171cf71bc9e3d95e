/*
 * Detaches the transports listed in TransportIds from their linehaul on the server and then
 * mirrors that change on the loaded transport objects. Missions are loaded first, their internal
 * IDs are sent in one request, and local objects change only after that request succeeds.
 */
using TorreRix.Engine.Core.Interfaces;

using System.Xml.Serialization;

using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Request;

namespace TorreRix.Engine.Actions.DispatchMobile {
    [XmlRoot("RemoveTransportsFromLinehaul", Namespace = "", IsNullable = false)]
    public sealed class RemoveTransportsFromLinehaul : ProcessAction, ITransportsAddressAction {
        internal override IWorkflowResponse RunCore(WorkflowContext context) {
            var res = MissionLoader.GetMissions(this, TransportIds, context);
            // An empty or missing transport list returns the loader's response without calling the
            // service.
            if (!res.Succeeded || res.Data.IsCollectionNullOrEmpty()) {
                return res;
            }

            var transports = res.Data;
            var request = new RemoveTransportsFromLinehaulRequest();
            // The service receives internal mission IDs, not the identifiers given in
            // TransportIds.
            request.TransportIds = transports.SafeConvertAll(x => x.InternalMissionID);

            var wfr = MobileDispatchHelpers.SendRequest(request, AutoWaitScreen, context);
            if (!wfr.Succeeded) {
                return wfr;
            }

            // The local reset runs only after a successful request, so a failed call leaves the
            // transports unchanged.
            foreach (var trsp in res.Data) {
                // Transports keep a Linehaul object with Id 0 and status WaitingForLinehaul rather
                // than losing it.
                trsp.Linehaul = new Linehaul {Id = 0, Status = LinehaulTransportStatus.WaitingForLinehaul};
            }

            return new WorkflowResponse {
                Succeeded = true
            };
        }

        /// <summary>
        /// Determines whether or not to auto wait screen after service call or not.
        /// </summary>
        /// <value><c>true</c> if auto wait screen; otherwise, <c>false</c>.</value>
        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool AutoWaitScreen {
            get;
            set;
        }
        
        [XmlAttribute]
        public string TransportIds {
            get;
            set;
        }
    }
}
