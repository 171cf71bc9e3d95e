/*
 * Changes the substate of one or more transports on the server and records the change in each
 * cached mission. RunCore asks MissionLoader.GetMissions for the missions named by TransportIds; a
 * failed or empty result is returned unchanged, so no request is sent. Validate requires only the
 * substate code. ChangingTransportSubstate wraps the loop so that exceptions turn into failed
 * responses. Each mission is sent its own request and updated in the cache right after the server
 * accepts it, so a refusal part way through leaves earlier missions changed and later ones
 * untouched.
 */
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.DispatchMobile;
using System.Collections.Generic;
using System.Xml.Serialization;
using System;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.Tools;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Changer le sous-état d'un transport
    /// </summary>
    [XmlRoot(ElementName = "ChangeTransportSubstate", Namespace = "", IsNullable = false)]
    public sealed partial class ChangeTransportSubstate : ProcessAction, ITransportsAddressAction
    {
        private string _TransportSubstateCode;
        private string _Comment;
        private string _TransportIds;

        ///<summary>
        /// Code du sous-état du transport
        /// </summary>
        [XmlAttribute]
        public string TransportSubstateCode
        {
            get
            {
                return _TransportSubstateCode;
            }
            set
            {
                _TransportSubstateCode = value;
            }
        }

        ///<summary>
        /// Commentaire
        /// </summary>
        [XmlAttribute]
        public string Comment
        {
            get
            {
                return _Comment;
            }
            set
            {
                _Comment = value;
            }
        }

        ///<summary>
        /// Si renseigné, on fait l'action pour les mission Ids de cet ensemble
        /// </summary>
        [XmlAttribute]
        public string TransportIds
        {
            get
            {
                return _TransportIds;
            }
            set
            {
                _TransportIds = value;
            }
        }

        internal override IWorkflowResponse RunCore(WorkflowContext workflowContext)
        {
            // This action is passed to the loader as well, since it implements
            // ITransportsAddressAction.
            WorkflowResponse<List<Mission>> workflowResponse = MissionLoader.GetMissions(this, TransportIds, workflowContext);
            // With an empty list and Succeeded true, the loader's response is returned as is, so
            // the action ends as a success without sending anything.
            if (!workflowResponse.Succeeded || workflowResponse.Data.IsCollectionNullOrEmpty())
            {
                return workflowResponse;
            }
            return ChangingTransportSubstate(workflowContext, workflowResponse.Data);
        }
        internal override IWorkflowResponse Validate(WorkflowContext workflowContext)
        {
            // Comment and TransportIds are optional; only the substate code must be set.
            if (TransportSubstateCode.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "The transport substate code is not defined" };
            }
            return base.Validate(workflowContext);
        }

        private IWorkflowResponse ChangingTransportSubstate(WorkflowContext workflowContext, List<Mission> missions)
        {
            return MiscTools.ThrowableMethodToWorkflowResponse(() => ChangesTransportSubstate(workflowContext, missions));
        }

        /// <summary>
        /// Each transport takes the substate now, at the device's last position, on the server
        /// (MissionSetSubstate); its cached copy gets the substate and a history line. A refusal throws,
        /// which ChangingTransportSubstate turns into a failure.
        /// </summary>
        private void ChangesTransportSubstate(WorkflowContext workflowContext, List<Mission> missions)
        {
            // Tags are replaced once, before the loop, so every mission gets the same substate and
            // comment.
            string substate = WorkflowEngine.ReplaceTagsInternal(workflowContext, TransportSubstateCode, DataSource);
            string comment = WorkflowEngine.ReplaceTagsInternal(workflowContext, Comment, DataSource);
            // The position is null when there is no GPS controller or no last position; in that
            // case latitude and longitude are sent as null.
            TorreRix.Engine.Controllers.GlobalPositioningSystemController.Position position = WorkflowManager.GetGpsController(workflowContext)?.GetLastPosition();
            foreach (Mission mission in missions)
            {
                // Date and DateUtc are read for each mission, so requests sent in one run can
                // carry slightly different times.
                RequestMissionSetSubstate request = new RequestMissionSetSubstate
                {
                    IdOT = mission.InternalMissionID,
                    Substate = substate,
                    Comment = comment,
                    Date = DateTimeTools.GetLocal(workflowContext),
                    DateUtc = DateTime.UtcNow,
                    Latitude = position == null ? (double?)null : (double)position.Latitude,
                    Longitude = position == null ? (double?)null : (double)position.Longitude
                };
                // A refusal throws here, before the cache is touched, so the cached mission
                // changes only after the server has accepted the substate.
                MobileDispatchHelpers.SendRequest(request, false, workflowContext).EnsureSuccess(workflowContext);
                mission.Substate = substate;
                // A mission with no history yet gets a new list, so its first change can be
                // recorded.
                if (mission.HistoryLines == null)
                {
                    mission.HistoryLines = new List<MissionHistoryLine>();
                }

                // The history line reuses the request's dates, set just above, so the cached line
                // matches the time sent to the server.
                mission.HistoryLines.Add(new MissionHistoryLine { SubstateCode = substate, Comment = comment, ActionLocalDate = request.Date.Value, ActionUtcDate = request.DateUtc.Value });
            }
        }
    }
}
