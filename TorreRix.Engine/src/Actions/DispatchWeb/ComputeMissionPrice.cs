/*
 * Computes DispatchWeb prices for the shipments the action targets and writes the price fields
 * back onto those shipments. RunCore ends with success and does nothing when no DispatchWeb
 * session is logged in. Otherwise it gets shipments through ShipmentHelpers and prices them one at
 * a time, stopping at the first failure. If a failed pricing asks for an address download, the
 * parameterless overload takes over: it runs ActionAucunePrestationCompatible when that is set, or
 * shows a translated error dialog.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using TorreRix.Engine.API.Core.Request;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.Interfaces.Actions;
using TorreRix.Engine.Interfaces.Actions;

namespace TorreRix.Engine.Actions.DispatchWeb
{
    [XmlRoot(ElementName = "ComputeMissionPrice", Namespace = "", IsNullable = false)]
    public sealed class ComputeMissionPrice : ProcessAction, ITransportMissionSettings, IWaitScreenAction
    {
        /// <summary>
        /// These values match the DefaultValue(true) attributes, so an attribute left out of the
        /// XML still reads as true.
        /// </summary>
        public ComputeMissionPrice()
        {
            ApplyOnMissionBeingCreated = true;
            EcranAttente = true;
        }
        
        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            var shipment = default(Shipment);
            
            // With no logged-in DispatchWeb session, the action reports success so the workflow
            // carries on without pricing anything.
            if (!context.Engine.GetLocalizationService().GetWebsiteCompanySession(RequestApiDestinationEnum.DispatchWeb).IsLogged)
            {
                return new WorkflowResponse {
                    Succeeded = true
                };
            }
            
            var shipments = ShipmentHelpers.GetActionShipments<ComputeMissionPrice>(this, context);

            // A failed shipment lookup is returned unchanged, before any price request is sent.
            if (!shipments.Succeeded)
            {
                return shipments;
            }
            
            foreach (var iteratorShipment in shipments.Data)
            {
                shipment = iteratorShipment;
                
                // returnShipment is always null from here, so only the outbound shipment is
                // refreshed; the return-shipment branch below is not reached from RunCore.
                var resultOfExecution = ExecuteRequestAndRefreshShipment(context, shipment, null);
                
                if (!resultOfExecution.Succeeded)
                {
                    return resultOfExecution;
                }
            }

            return new WorkflowResponse
            {
                Succeeded = true
            };
        }

        private IWorkflowResponse ExecuteRequestAndRefreshShipment(WorkflowContext context, Shipment shipment, Shipment returnShipment)
        {
            var resultOfExecution = DispatchWebModels.ComputeMissionPrice(context, shipment, returnShipment, EcranAttente);

            if (!resultOfExecution.Succeeded)
            {
                // Data is read even on failure. When it asks for an address download, the failure
                // is replaced by the no-compatible-service handling.
                if (resultOfExecution.Data.ShouldAskForAddressDownload())
                {
                    return ExecuteRequestAndRefreshShipment(context);
                }

                return resultOfExecution;
            }
                            
            // Only the price-related fields below are overwritten on the caller's shipment; every
            // other field is left as it was.
            UpdateShipmentWithPriceInfos(resultOfExecution.Data.Shipment, shipment);

            if (returnShipment != null)
            {
                UpdateShipmentWithPriceInfos(resultOfExecution.Data.ReturnShipment, returnShipment);
            }

            return resultOfExecution;
        }
        
        private static void UpdateShipmentWithPriceInfos(Shipment src, Shipment dst)
        {
            dst.ServiceLabel = src.ServiceLabel;
            dst.Price = src.Price;
            dst.PriceWithTaxes = src.PriceWithTaxes;
            dst.PriceWithOilSurcharg = src.PriceWithOilSurcharg;
            dst.Units = src.Units;
            dst.CurrencyCode = src.CurrencyCode;
            dst.PickupSchedules = src.PickupSchedules;
            dst.DeliverySchedules = src.DeliverySchedules;
        }

        /// <summary>
        /// Handles the case where no service fits the shipment's addresses, and is reached only
        /// from a failed pricing.
        /// </summary>
        private IWorkflowResponse ExecuteRequestAndRefreshShipment(WorkflowContext context)
        {
            if (!ActionAucunePrestationCompatible.IsNullOrWhiteSpace())
            {
                var response = WorkflowEngine.Exec(ActionAucunePrestationCompatible, context, DataSource);
                
                // If the configured action does not flag its response for the caller, execution
                // falls through and the standard error dialog is still shown.
                if (response.ReturnThisResponseToCaller)
                {
                    return response;
                }
            }
            
            // The dialog text comes from the embedded translation key for "no compatible service".
            return ShowDialog.ShowErrorDialog(context, EmbeddedLocalization.GetTranslation("emb_dw_price_aucune_prestation", context));
        }

        /// <summary>
        /// Action à exécuter si aucune prestation n'est compatible avec les adresses renseignées.
        /// Si non spécifié, une alerte standard est affichée.
        /// </summary>
        [XmlAttribute]
        public string ActionAucunePrestationCompatible { get; set; }

        /// <summary>
        /// Exécute cette action au démarrage d’une nouvelle mission
        /// </summary>
        [XmlAttribute]
        [DefaultValue(true)]
        public bool ApplyOnMissionBeingCreated { get; set; }
        
        /// <summary>
        /// Transports pour lesquels le calcul des prix sera fait
        /// <br/>Indiquez les valeurs séparées par une virgule, comme “12,34”. Pour prendre la totalité des transports, laissez vide
        /// </summary>
        [XmlAttribute]
        public string TransportIds { get; set; }
        
        /// <summary>
        /// Affiche une fenêtre d'attente pendant l’exécution de l’action
        /// </summary>
        [DefaultValue(true), XmlAttribute]
        public bool EcranAttente { get; set; }
    }
}
