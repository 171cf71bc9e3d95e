using System.ComponentModel;
using System.Xml.Serialization;
using TorreRix.Engine.API.Core.Request;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.API.DispatchWeb.Request;
using TorreRix.Engine.API.DispatchWeb.Response;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.Interfaces.Actions;
using TorreRix.Engine.Interfaces.Actions;
using System.Collections.Generic;
using TorreRix.Engine.ViewModels;

namespace TorreRix.Engine.Actions.DispatchWeb
{
    /// <summary>
    /// Télécharger les paramètres de création d'une mission
    /// </summary>
    [XmlRoot(ElementName = "DownloadMissionCreationSettings", Namespace = "", IsNullable = false)]
    public sealed class DownloadMissionCreationSettings : ProcessAction, IDownloadDataAction, IWaitScreenAction
    {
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
        /// Produit le même résultat sur la propriété DataSource si l'action DownloadMissionCreationSettings est dans une boucle (<see cref="AppendResultsOnIterator"/>)
        /// </summary>
        [DefaultValue(false), XmlAttribute]
        public bool AppendResultsOnIterator { get; set; }

        /// <summary>
        /// Code client
        /// </summary>
        [XmlAttribute]
        public string CodeClient { get; set; }

        /// <summary>
        /// Affiche une fenêtre d'attente pendant l’exécution de l’action
        /// </summary>
        [DefaultValue(false), XmlAttribute]
        public bool EcranAttente { get; set; }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The shipment creation settings of the customer (CodeClient, tags replaced) go to the iterator.
            GetShipmentCreationConfigurationRequest request = new GetShipmentCreationConfigurationRequest { CustomerCode = WorkflowEngine.ReplaceTagsInternal(context, this.CodeClient, this.DataSource) };
            WorkflowResponse<GetShipmentCreationConfigurationResponse> response = DispatchWebRequests.Send<GetShipmentCreationConfigurationResponse>(request, this.EcranAttente, context);
            if (!response.Succeeded)
            {
                return response;
            }

            List<SimpleValueViewModel> settings = response.Data?.Configuration == null ? new List<SimpleValueViewModel>() : new List<SimpleValueViewModel> { new SimpleValueViewModel(response.Data.Configuration, context) };
            return ViewModelFactories.OnViewModelsDownloaded(this, settings, context);
        }
    }
}
