/*
 * Cancels a DispatchWeb mission from a workflow action. RunCore turns the IdOm attribute into an
 * integer shipment id, builds a cancel request marked as not a quote, and sends it. EcranAttente
 * only controls whether a wait screen is shown during the call.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using TorreRix.Engine.API.Core.Request;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.Interfaces.Actions;
using TorreRix.Engine.Interfaces.Actions;
using TorreRix.Engine.API.DispatchWeb.Request;
using TorreRix.Engine.API.DispatchWeb.Response;

namespace TorreRix.Engine.Actions.DispatchWeb
{
    /// <summary>
    /// Workflow XML refers to this action by the CancelMission element name, so renaming it would
    /// stop existing definitions from deserializing into this class.
    /// </summary>
    [XmlRoot(ElementName = "CancelMission", Namespace = "", IsNullable = false)]
    public sealed class CancelMission : ProcessAction, IWaitScreenAction
    {
        /// <summary>
        /// Affiche une fenêtre d'attente pendant l’exécution de l’action
        /// </summary>
        [DefaultValue(false)]
        [XmlAttribute]
        public bool EcranAttente { get; set; }

        /// <summary>
        /// Identifiant de la mission
        /// </summary>
        [XmlAttribute]
        public string IdOm { get; set; }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The shipment (IdOm, tags replaced) is cancelled on DispatchWeb.
            CancelShipmentRequest request = new CancelShipmentRequest { ShipmentId = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, this.IdOm, this.DataSource), true, context), IsQuote = false };
            // The response from Send is returned directly, so a failed cancellation reaches the
            // workflow with no extra handling here.
            return DispatchWebRequests.Send<ResponseType>(request, this.EcranAttente, context);
        }
    }
}
