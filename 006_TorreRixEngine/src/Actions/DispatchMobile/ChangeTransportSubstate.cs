using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.DispatchMobile;
using System.Collections.Generic;
using System.Xml.Serialization;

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
            // Mission selection is delegated to MissionLoader using this action; failures are
            // passed through unchanged.
            WorkflowResponse<List<Mission>> workflowResponse = MissionLoader.GetMissions(this, TransportIds, workflowContext);
            // A successful load that finds no missions is returned as is, so nothing is changed
            // and no error is raised.
            if (!workflowResponse.Succeeded || workflowResponse.Data.IsCollectionNullOrEmpty())
            {
                return workflowResponse;
            }
            return ChangingTransportSubstate(workflowContext, workflowResponse.Data);
        }
        internal override IWorkflowResponse Validate(WorkflowContext workflowContext)
        {
            // Only the substate code is required; an empty TransportIds does not block validation.
            if (TransportSubstateCode.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "The transport substate code is not defined" };
            }
            return base.Validate(workflowContext);
        }

        private IWorkflowResponse ChangingTransportSubstate(WorkflowContext workflowContext, List<Mission> missions)
        {
            // Exceptions thrown while changing the substate are turned into a failed workflow
            // response.
            return MiscTools.ThrowableMethodToWorkflowResponse(() => ChangesTransportSubstate(workflowContext, missions));
        }
    }
}
