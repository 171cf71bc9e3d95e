/*
 * Takes the transports listed in TransportIds off the linehaul waiting list on the server, then
 * clears their local linehaul data. Missions are loaded, their internal IDs are sent in one
 * request, and the local objects are updated only after that request succeeds.
 */
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Actions.DispatchMobile {
    [XmlRoot("RemoveTransportsFromLinehaulWaitingList", Namespace = "", IsNullable = false)]
    public sealed class RemoveTransportsFromLinehaulWaitingList : ProcessAction, ITransportsAddressAction {
        internal override IWorkflowResponse RunCore(WorkflowContext context) {
            var res = MissionLoader.GetMissions(this, TransportIds, context);
            // With no transports found, the loader's response is returned and no request is sent.
            if (!res.Succeeded || res.Data.IsCollectionNullOrEmpty()) {
                return res;
            }

            var transports = res.Data;
            var request = new RemoveTransportsFromLinehaulWaitingListRequest();
            // The request is built from internal mission IDs of the loaded transports.
            request.TransportIds = transports.SafeConvertAll(x => x.InternalMissionID);

            var wfr = MobileDispatchHelpers.SendRequest(request, AutoWaitScreen, context);
            if (!wfr.Succeeded) {
                return wfr;
            }

            // Runs only after the server accepted the request, keeping local state in step with
            // it.
            foreach (var trsp in res.Data) {
                // Unlike RemoveTransportsFromLinehaul, which leaves a placeholder linehaul with a
                // waiting status, this clears the reference entirely.
                trsp.Linehaul = null;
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
