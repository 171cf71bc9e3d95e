/*
 * Searches DispatchWeb missions for a dashboard and turns each returned row into a view model. The
 * action's serialized attributes act as search criteria. RunCore injects them with the data source
 * into a search object, adds default sort columns when none are set, downloads, then hands the
 * query results to the view model factory. A DashboardState made for each run holds the download
 * response and this action, and its ConvertRow converts each row. When DispatchWeb has no logged
 * session, the run ends as a success without any request.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using TorreRix.Engine.API;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Actions;
using TorreRix.Engine.ViewModels;

using Newtonsoft.Json;

namespace TorreRix.Engine.Actions.DispatchWeb
{
    [XmlRoot("DownloadMissionDashboard", Namespace = "", IsNullable = false)]
    public sealed partial class DownloadMissionDashboard : ProcessAction, ITransportSearchCriteria, IAttributeBag, IDownloadDataAction, IWaitScreenAction
    {
        [XmlAttribute]
        public string CodesEtatOrdre { get; set; }

        [XmlAttribute]
        public string CodesPostauxEnlevement { get; set; }

        [XmlAttribute]
        public string IdsVillesEnlevement { get; set; }

        [XmlAttribute]
        public string CodesPostauxLivraison { get; set; }

        [XmlAttribute]
        public string IdOm { get; set; }

        [XmlAttribute]
        public string Recepisse { get; set; }

        [XmlAttribute]
        public string Reference1 { get; set; }

        [XmlAttribute]
        public string Reference2 { get; set; }

        [XmlAttribute]
        public string Reference3 { get; set; }

        [XmlAttribute]
        public string CodeClients { get; set; }

        [XmlAttribute]
        public string CodesABarresColis { get; set; }

        [XmlAttribute]
        public string TrackIds { get; set; }

        [XmlAttribute]
        public string DatesDeReference { get; set; }

        [XmlAttribute]
        public string DateDebut { get; set; }

        [XmlAttribute]
        public string DateFin { get; set; }

        /// <summary>
        /// DefaultValue(false) lets XmlSerializer leave the attribute out while the flag is false,
        /// so a saved definition only carries it when it is set; the same holds for the other flags
        /// defaulting to false.
        /// </summary>
        [DefaultValue(false)]
        [XmlAttribute]
        public bool ChargerHistorique { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool PreserverLeContexteDonneurOrdre { get; set; }

        [XmlAttribute]
        public string ReferenceColis1 { get; set; }

        #region DownloadDataAction Members
        [XmlAttribute, DefaultValue(false)]
        public bool AppendResultsOnIterator { get; set; }

        [XmlAttribute]
        public string OnDownloadSucceeded { get; set; }

        [XmlAttribute]
        public string OnNoResult { get; set; }

        [XmlAttribute]
        public string PageIndex { get; set; }

        [XmlAttribute]
        public string MaxResultsPerPage { get; set; }

        /// <summary>
        /// Ignored by both XML and JSON serialization, as is FieldsWithDescendingSort, so neither
        /// appears in a serialized definition.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public string Sort { get; set; }

        [XmlIgnore, JsonIgnore]
        public string FieldsWithDescendingSort { get; set; }
        #endregion

        [XmlAttribute, DefaultValue(false)]
        public bool EcranAttente { get; set; }

        [XmlAttribute]
        public string NomEnlevement { get; set; }

        [XmlAttribute]
        public string NomLivraison { get; set; }

        [XmlAttribute]
        public string VillesEnlevement { get; set; }

        [XmlAttribute]
        public string VillesLivraison { get; set; }

        [XmlAttribute]
        public string IdsVillesLivraison { get; set; }

        [XmlAttribute]
        public string RechercherUnDevis { get; set; }

        [XmlAttribute]
        public string RechercherUnDevisArchive { get; set; }

        [XmlAttribute]
        public string RechercherUnDevisEnApprobation { get; set; }

        #region ProcessAction Members
        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // A new state for each run keeps one run's response apart from another's; Owner is set
            // first so the state carries this action when ConvertRow runs later.
            var state = new DashboardState();
            state.Owner = this;

            // Without a logged DispatchWeb session nothing is requested and the action still
            // reports success, so the workflow goes on with no results.
            if (!context.Engine.GetRequestApis().GetApi(RequestApiDestinationEnum.DispatchWeb).IsLogged)
            {
                return new WorkflowResponse { Succeeded = true };
            }

            // Builds the search object from this action's criteria and DataSource; its pagination
            // state gets the default sort before the download, so the request carries it.
            var injected = ShipmentReferenceConversion.InjectData(this, DataSource, context);
            AffecterLesValeursPardefaut(injected.GetPaginationState(), context);

            state.Response = DispatchWebModels.DownloadMissions(EcranAttente, injected, context);
            // A failed download is returned as is, and no view models are built.
            if (!state.Response.Succeeded)
            {
                return state.Response;
            }

            // After success, the search parameters returned with the response go back through
            // InjectData with this action and the sent search object; only then does
            // state.ConvertRow convert the query results row by row.
            ShipmentReferenceConversion.InjectData(this, injected, state.Response.Data.GetSearchParameters(), context);
            return ViewModelFactories.OnDownloadSucceeded<Dictionary<string, object>, DataTableRowViewModel>(this, state.Response.Data.GetQueryResults(), context, new ViewModelFactories.ViewModelAction(state.ConvertRow));
        }

        /// <summary>
        /// Adds the default sort only when there is a pagination state with no order columns; a
        /// null state or any existing order column leaves it untouched. The six columns are applied
        /// in this sequence: mission number, client code, client label, order state, planned pickup
        /// time and planned delivery time, each tied to its business element and DispatchWeb column
        /// type.
        /// </summary>
        private void AffecterLesValeursPardefaut(PaginationState missionSearchParameters, WorkflowContext context)
        {
            if (missionSearchParameters == null || !missionSearchParameters.GetOrderColumns().IsCollectionNullOrEmpty())
            {
                return;
            }

            ColumnSortApplier.AjoutercolonneDeTriDynamique(missionSearchParameters, ElementMetierEnum.TriNumeroMission, DispatchParametrableColumnType.NoOrdreColumn, context);
            ColumnSortApplier.AjoutercolonneDeTriDynamique(missionSearchParameters, ElementMetierEnum.TriCodeClient, DispatchParametrableColumnType.CodeClientColumn, context);
            ColumnSortApplier.AjoutercolonneDeTriDynamique(missionSearchParameters, ElementMetierEnum.TriLibelleClient, DispatchParametrableColumnType.LibelleClientColumn, context);
            ColumnSortApplier.AjoutercolonneDeTriDynamique(missionSearchParameters, ElementMetierEnum.TriCodeEtatOrdre, DispatchParametrableColumnType.StateColumn, context);
            ColumnSortApplier.AjoutercolonneDeTriDynamique(missionSearchParameters, ElementMetierEnum.TriDateHeurePrevueEnlevement, DispatchParametrableColumnType.HeurePrevuEnlevementColumn, context);
            ColumnSortApplier.AjoutercolonneDeTriDynamique(missionSearchParameters, ElementMetierEnum.TriDateHeurePrevueLivraison, DispatchParametrableColumnType.HeurePrevuLivraisonColumn, context);
        }
        #endregion

        private sealed partial class DashboardState
        {
            /// <summary>
            /// Set from the download in RunCore before conversion starts.
            /// </summary>
            public WorkflowResponse<DispatchWebModels.ShipmentRowSet> Response;
            public DownloadMissionDashboard Owner;
        }
    }
}
