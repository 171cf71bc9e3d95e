using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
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
    /// <summary>
    /// Downloads one address by numeric id, or else by external code and agency, and sends it to
    /// the view model.
    /// </summary>
    [XmlRoot(ElementName = "DownloadAddress", Namespace = "", IsNullable = false)]
    public sealed class DownloadAddress : ProcessAction, IDownloadDataAction, IWaitScreenAction
    {
        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            var response = GetAddress(context);

            // A failed or early-return response is passed back without building any output.
            if (response.ReturnThisResponseToCaller)
            {
                return response;
            }
            
            return ViewModelFactories.OnDownloadSucceeded<Address, ViewModels.DispatchWeb.AddressViewModel>(this, response.Data, context);
        }

        private WorkflowResponse<Address> GetAddress(WorkflowContext context)
        {
            // The id may hold tags, so it is resolved against the data source before the integer
            // parse.
            var idAdresse = WorkflowEngine.ReplaceTagsInternal(context, IdAdresse, DataSource).ToNullableInt32(context);

            // Only a positive id is used; a null, zero or negative id falls through to the
            // external code.
            if (idAdresse.HasValue)
            {
                if (idAdresse.Value > 0)
                {
                    return DispatchWebModels.GetAddress(EcranAttente, idAdresse.Value, context);
                }
            }

            var externalAddressCode = WorkflowEngine.ReplaceTagsInternal(context, ExternalAddressCode, DataSource);

            // StringContentCheck demands at least one of the two codes, so this is reached only
            // when the id was set but not positive, or when tags resolved to blank.
            if (externalAddressCode.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse<Address> {
                    Succeeded = false,
                    UserFriendlyErrorMessage = "emb_dw_error_addr_download_no_code"
                };
            }

            // The agency code is passed even when blank after tag replacement.
            var agencyExternalCodeToken = WorkflowEngine.ReplaceTagsInternal(context, AgencyCode, DataSource);
            
            return DispatchWebModels.GetAddress(EcranAttente, externalAddressCode, agencyExternalCodeToken, context);
        }

        /// <summary>
        /// Produit le même résultat sur la propriété DataSource si l'action DownloadAddress est dans une boucle (<see cref="AppendResultsOnIterator"/>)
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
        /// Affiche une fenêtre d'attente pendant l’exécution de l’action
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool EcranAttente { get; set; }
        
        /// <summary>
        /// Identifiant de l’adresse
        /// <br />Valeur pouvant contenir du code [!CODE!]
        /// </summary>
        [XmlAttribute]
        public string IdAdresse { get; set; }
        
        /// <summary>
        /// Code externe de l’adresse à télécharger
        /// </summary>
        [XmlAttribute]
        public string ExternalAddressCode { get; set; }

        /// <summary>
        /// Code externe de l’agence
        /// </summary>
        [XmlAttribute]
        public string AgencyCode { get; set; }

        /// <summary>
        /// Rejects the action before it runs when neither an id nor an external code is given.
        /// </summary>
        internal override IWorkflowResponse Validate(WorkflowContext context)
        {
            if (IdAdresse.IsNullOrWhiteSpace() &&
                ExternalAddressCode.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse {
                    Succeeded = false,
                    UserFriendlyErrorMessage = "emb_dw_error_addr_download_no_code"
                };
            }

            return base.Validate(context);
        }
    }
}
