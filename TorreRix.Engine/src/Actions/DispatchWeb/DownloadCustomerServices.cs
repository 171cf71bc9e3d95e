using System.ComponentModel;
using System.Xml.Serialization;
using TorreRix.Engine.API.Core.Request;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.API.DispatchWeb.Request;
using TorreRix.Engine.API.DispatchWeb.Response;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.Interfaces.Actions;
using TorreRix.Engine.Interfaces.Actions;

namespace TorreRix.Engine.Actions.DispatchWeb
{
    /// <summary>
    /// Downloads the services of a customer and sends the whole response to the view model.
    /// </summary>
    [XmlRoot(ElementName = "DownloadCustomerServices", Namespace = "", IsNullable = false)]
    public sealed class DownloadCustomerServices : ProcessAction, IDownloadDataAction, IWaitScreenAction
    {
        /// <summary>
        /// Affiche une fenêtre d'attente pendant l’exécution de l’action
        /// </summary>
        [DefaultValue(false), XmlAttribute]
        public bool EcranAttente { get; set; }

        /// <summary>
        /// Produit le même résultat sur la propriété DataSource si l'action DownloadCustomerServices est dans une boucle (<see cref="AppendResultsOnIterator"/>)
        /// </summary>
        [DefaultValue(false), XmlAttribute]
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
        
        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // With no open session the action succeeds silently and produces no output.
            if (!context.Engine.GetLocalizationService().GetWebsiteCompanySession(RequestApiDestinationEnum.DispatchWeb).IsLogged)
            {
                return new WorkflowResponse {
                    Succeeded = true
                };
            }
            
            // Unlike the regular order groups download, a blank code is sent as is, with no
            // registry fallback.
            var apiRequest = new GetClientServiceRequest
            {
                CustomerCode = WorkflowEngine.ReplaceTagsInternal(context, CodeClient, DataSource)
            };

            var resultOfExecution = DispatchWebModels.Execute<GetClientServiceResponse>(
                apiRequest, 
                EcranAttente, 
                context);
            
            if (!resultOfExecution.Succeeded)
            {
                return resultOfExecution;
            }

            // The whole response is mapped, not one list from it.
            return ViewModelFactories.OnDownloadSucceeded<GetClientServiceResponse, ViewModels.DispatchWeb.GetClientServicesResponseViewModel>(this, resultOfExecution.Data, context);
        }
    }
}
