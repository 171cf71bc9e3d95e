/*
 * Cancels a DispatchWeb quotation. It uses the same CancelShipmentRequest as mission cancellation,
 * but reads the id from IdDevis and sets IsQuote to true. The request is then sent with an
 * optional wait screen.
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
    /// Workflow XML refers to this action by the CancelQuotation element name, so the element name
    /// must stay stable for existing definitions.
    /// </summary>
    [XmlRoot(ElementName = "CancelQuotation", Namespace = "", IsNullable = false)]
    public sealed class CancelQuotation : ProcessAction, IWaitScreenAction
    {
        /// <summary>
        /// Affiche une fenêtre d'attente pendant l’exécution de l’action
        /// </summary>
        [DefaultValue(false)]
        [XmlAttribute]
        public bool EcranAttente { get; set; }

        /// <summary>
        /// Identifiant du devis
        /// </summary>
        [XmlAttribute]
        public string IdDevis { get; set; }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The quotation (IdDevis, tags replaced) is cancelled on DispatchWeb.
            CancelShipmentRequest request = new CancelShipmentRequest { ShipmentId = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, this.IdDevis, this.DataSource), true, context), IsQuote = true };
            // Whatever Send returns, success or failure, becomes the action's response unchanged.
            return DispatchWebRequests.Send<ResponseType>(request, this.EcranAttente, context);
        }
    }
}
