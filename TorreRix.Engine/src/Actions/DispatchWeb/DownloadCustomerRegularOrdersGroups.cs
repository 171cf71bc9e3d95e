using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using TorreRix.Engine.API.Core.Request;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.API.DispatchWeb.Request;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.Interfaces.Actions;
using TorreRix.Engine.Interfaces.Actions;

namespace TorreRix.Engine.Actions.DispatchWeb
{
    /// <summary>
    /// Downloads a customer's regular order groups, using the code set on the action or else the
    /// one from the registry.
    /// </summary>
    [XmlRoot(ElementName = "DownloadCustomerRegularOrdersGroups", Namespace = "", IsNullable = false)]
    public sealed class DownloadCustomerRegularOrdersGroups : ProcessAction, IDownloadDataAction, IWaitScreenAction
    {
        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // With no open session the action succeeds silently and produces no output.
            if (!context.Engine.GetLocalizationService().GetWebsiteCompanySession(RequestApiDestinationEnum.DispatchWeb).IsLogged)
            {
                return new WorkflowResponse {
                    Succeeded = true
                };
            }
            
            // Wrapped as a successful response so the explicit code and the registry lookup can
            // share the checks below.
            var customerCode = new WorkflowResponse<string>
            {
                Data = WorkflowEngine.ReplaceTagsInternal(context, CodeClient, DataSource),
                Succeeded = true
            };
            
            // The registry is asked only when the configured code is blank after tag replacement.
            if (customerCode.Data.IsNullOrWhiteSpace())
            {
                customerCode = RequestApiRegistry.GetCustomerCode(context);
            }
            
            if (!customerCode.Succeeded)
            {
                return customerCode;
            }

            // The registry can succeed yet return no code, so blankness is checked again before
            // the request.
            if (customerCode.Data.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("emb_dw_err_msg_blank_customer_code", context)
                };
            }

            var clientRegularOrdersGroupsRequest = new GetClientRegularOrdersGroupsRequest
            {
                CustomerCode = customerCode.Data
            };
            
            // The response is typed by the request object, so no explicit response type is given
            // here.
            var resultOfExecution = DispatchWebModels.Execute(
                clientRegularOrdersGroupsRequest, 
                EcranAttente, 
                context);

            if (!resultOfExecution.Succeeded)
            {
                return resultOfExecution;
            }
            
            // Only the group list from the response is sent out, not the whole response.
            return ViewModelFactories.OnDownloadSucceeded<RegularOrdersGroup, ViewModels.DispatchWeb.RegularOrdersGroupViewModel>(this, resultOfExecution.Data.RegularOrdersGroups, context);
        }

        /// <summary>
        /// Affiche une fenêtre d'attente pendant l’exécution de l’action
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool EcranAttente { get; set; }
        
        /// <summary>
        /// Produit le même résultat sur la propriété DataSource si l'action DownloadCustomerRegularOrdersGroups est dans une boucle (<see cref="AppendResultsOnIterator"/>)
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool AppendResultsOnIterator { get; set; }
        
        /// <summary>
        /// Juste après que la donnée ait été téléchargée avec succès
        /// <br />Vous pouvez spécifier une action à exécuter
        /// <br />Le <see cref="ProcessAction.DataSource"/> sera la donnée qui a été téléchargée
        /// </summary>
        [XmlAttribute]
        public string OnDownloadSucceeded { get; set; }
        
        /// <summary>
        /// Juste avant d'envoyer le résultat de cette action à l’écran pour remplir le champ <see cref="IFormFieldInputViewModel.Value"/>
        ///<br />Note: Ce n'est pas exactement la même chose que <see cref="OnDownloadSucceeded"/>.
        /// </summary>
        [XmlAttribute]
        public string OnNoResult { get; set; }

        /// <summary>
        /// Code client
        /// </summary>
        [XmlAttribute]
        public string CodeClient { get; set; }
    }
}
