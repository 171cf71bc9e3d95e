/*
 * Runs a shipment search as an action whose criteria come from its XML attributes, and turns the
 * results into view models. RunCore builds search criteria from this action, its DataSource and
 * the workflow context, then downloads matching shipments. A failed download is returned
 * unchanged. On success, and unless DoNotChangeLocalData is set, the shipments are processed
 * locally and the binding method runs on them. View models are then built from the payloads
 * through a callback on ExecutionState, which holds the response and this action.
 */
using System.Xml.Serialization;
using System.ComponentModel;

using Newtonsoft.Json;

using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Interfaces.Actions;
using TorreRix.Engine.ViewModels.DispatchWeb;

namespace TorreRix.Engine.Actions.DispatchWeb
{
	[XmlRoot("DownloadMissions", Namespace="", IsNullable=false)]
	public sealed partial class DownloadMissions : ProcessAction, ITransportSearchCriteria, IAttributeBag, IDownloadDataAction, IWaitScreenAction
	{
		private string pageIndex;
		[XmlAttribute()]
		public string PageIndex
		{
			get { return this.pageIndex; }
			set { this.pageIndex = value; }
		}
		
		private string maxResultsPerPage;
		[XmlAttribute()]
		public string MaxResultsPerPage
		{
			get { return this.maxResultsPerPage; }
			set { this.maxResultsPerPage = value; }
		}

		/// <summary>
		/// XmlIgnore and JsonIgnore keep Sort out of both XML and JSON, so it is never read from or
		/// written to a serialized definition.
		/// </summary>
		[XmlIgnore()]
		[JsonIgnore]
		public string Sort { get; set; }

		/// <summary>
		/// Like Sort, this property is excluded from both serializers.
		/// </summary>
		[XmlIgnore()]
		[JsonIgnore]
		public string FieldsWithDescendingSort { get; set; }

		[XmlAttribute()]
		public string IdOm { get; set; }

		[XmlAttribute()]
		public string Recepisse { get; set; }

		[XmlAttribute()]
		public string Reference1 { get; set; }

		[XmlAttribute()]
		public string Reference2 { get; set; }

		[XmlAttribute()]
		public string Reference3 { get; set; }

		[XmlAttribute()]
		public string CodeClients { get; set; }

		[XmlAttribute()]
		public string CodesABarresColis { get; set; }

		[XmlAttribute()]
		public string TrackIds { get; set; }

		[XmlAttribute()]
		public string DatesDeReference { get; set; }

		[XmlAttribute()]
		public string DateDebut { get; set; }

		[XmlAttribute()]
		public string DateFin { get; set; }
		
		/// <summary>
		/// With DefaultValue(false), XmlSerializer omits the attribute when the value is false, and
		/// a missing attribute leaves the property false.
		/// </summary>
		[XmlAttribute()]
		[DefaultValue(false)]
		public bool ChargerHistorique { get; set; }
		
		[XmlAttribute()]
		[DefaultValue(false)]
		public bool PreserverLeContexteDonneurOrdre { get; set; }

		[XmlAttribute()]
		public string CodesPostauxEnlevement { get; set; }

		[XmlAttribute()]
		public string IdsVillesEnlevement { get; set; }

		[XmlAttribute()]
		public string CodesPostauxLivraison { get; set; }

		[XmlAttribute()]
		[DefaultValue(false)]
		public bool ChargerClient { get; set; }

		[XmlAttribute()]
		public string CodesEtatOrdre { get; set; }

		[XmlAttribute()]
		[DefaultValue(false)]
		public bool AppendResultsOnIterator { get; set; }

		[XmlAttribute()]
		public string OnDownloadSucceeded { get; set; }

		[XmlAttribute()]
		public string OnNoResult { get; set; }

		[XmlAttribute()]
		[DefaultValue(false)]
		public bool EcranAttente { get; set; }

		[XmlAttribute()]
		public string ReferenceColis1 { get; set; }

		[XmlAttribute()]
		public string NomEnlevement { get; set; }

		[XmlAttribute()]
		public string NomLivraison { get; set; }

		[XmlAttribute()]
		public string VillesEnlevement { get; set; }

		[XmlAttribute()]
		public string VillesLivraison { get; set; }

		[XmlAttribute()]
		public string IdsVillesLivraison { get; set; }

		[XmlAttribute()]
		public string RechercherUnDevis { get; set; }

		[XmlAttribute()]
		public string RechercherUnDevisArchive { get; set; }

		[XmlAttribute()]
		public string RechercherUnDevisEnApprobation { get; set; }

		[XmlAttribute()]
		[DefaultValue(false)]
		public bool LoadDriver { get; set; }

		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			// The callback handed to the view-model factory at the end reaches the response and
			// this action through this state object.
			ExecutionState state = new ExecutionState();
			state.Owner = this;
			// The criteria object is reused later, so the binding method sees the same criteria
			// that drove the download.
			DispatchWebModels.ShipmentSearchCriteria data = ShipmentReferenceConversion.GetBindingsData(this, this.DataSource, context);
			state.Response = DispatchWebModels.DownloadMissions(this.EcranAttente, data, context);
			// A failed response is returned before any local processing or view-model creation
			// happens.
			if (!state.Response.Succeeded)
			{
				return state.Response;
			}

			// View models are still built when this block is skipped; only the local processing
			// and the binding call depend on the flag.
			if (!this.DoNotChangeLocalData)
			{
				this.ProcessShipments(state.Response.Data, context);
				// This runs after ProcessShipments and receives the shipments ordered by search
				// index.
				ShipmentReferenceConversion.ExecuteMethodWithBindingsData(this, data, state.Response.Data.OrderedShipmentsBySearchIndex(), context);
			}

			return ViewModelFactories.OnDownloadSucceeded<Shipment, ShipmentViewModel>(this, state.Response.Data.PayloadsBySearchIndex(), context, new ViewModelFactories.ViewModelAction(state.PrepareViewModel));
		}

		private sealed partial class ExecutionState
		{
			/// <summary>
			/// RunCore assigns this field before creating the PrepareViewModel delegate that reads
			/// it.
			/// </summary>
			public WorkflowResponse<DispatchWebModels.ShipmentListHolder> Response;
			public DownloadMissions Owner;
		}
	}
}
