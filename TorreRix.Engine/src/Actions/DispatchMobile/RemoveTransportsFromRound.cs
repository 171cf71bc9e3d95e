/*
 * Removes the transports listed in TransportIds from the round given by the RoundId expression,
 * then clears round data on the loaded transports. Missions load first, the round number is
 * evaluated, one request carries both, and local fields reset only after that request succeeds.
 */
using System;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Extensions.Expressions;
using System.Xml.Serialization;

namespace TorreRix.Engine.Actions.DispatchMobile {
    [XmlRoot("RemoveTransportsFromRound", Namespace = "", IsNullable = false)]
    public sealed class RemoveTransportsFromRound : ProcessAction, ITransportsAddressAction {
        internal override IWorkflowResponse RunCore(WorkflowContext context) {
            var res = MissionLoader.GetMissions(this, TransportIds, context);
            // An empty transport list ends the action before RoundId is evaluated or any request
            // is sent.
            if (!res.Succeeded || res.Data.IsCollectionNullOrEmpty()) {
                return res;
            }

            var transports = res.Data;
            
            var request = new RemoveTransportsFromRoundRequest();
            // RoundId is an expression, not a literal, and is evaluated against the current
            // context; if it yields a fractional number, Convert.ToInt32 rounds half to even, so
            // 2.5 becomes round 2.
            request.RoundId = Convert.ToInt32(RoundId.EvaluateArithmeticEx(context, DataSource));
            request.TransportIds = transports.SafeConvertAll(x => x.InternalMissionID);

            // AutoWaitScreen is passed through to the helper that sends the request.
            var wfr = MobileDispatchHelpers.SendRequest(request, AutoWaitScreen, context);
            if (!wfr.Succeeded) {
                return wfr;
            }

            // Runs only after the service accepted the removal, so a failure leaves RoundId and
            // RoundLabel as they were.
            foreach (var trsp in res.Data) {
                trsp.RoundId = 0; trsp.RoundLabel = null;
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
        
        /// <summary>
        /// Holds an arithmetic expression string, evaluated at run time.
        /// </summary>
        [XmlAttribute]
        public string RoundId {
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
