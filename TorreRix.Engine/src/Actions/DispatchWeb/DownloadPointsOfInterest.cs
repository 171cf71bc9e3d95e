/*
 * Fetches the points of interest for a list of customer codes from the dispatch service and shows
 * them as simple value items on the current screen's iterator. RunCore builds the request, sends
 * it, and only on success replaces the iterator's view models; a failed send is passed back
 * unchanged.
 */
using Newtonsoft.Json;
using System.Xml.Serialization;
using System.ComponentModel;

using TorreRix.Engine.Interfaces;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Interfaces.Actions;
using TorreRix.Engine.ViewModels.DispatchWeb;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchWeb.Request;
using TorreRix.Engine.API.DispatchWeb.Response;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels;

namespace TorreRix.Engine.Actions.DispatchWeb
{
	[XmlRoot("DownloadPointsOfInterest", Namespace="", IsNullable=false)]
	public sealed class DownloadPointsOfInterest : ProcessAction, IWaitScreenAction
	{
		[XmlAttribute()]
		public string CodesClients { get; set; }

		[XmlAttribute()]
		[DefaultValue(false)]
		public bool ChargerAdresse { get; set; }

		[XmlAttribute()]
		[DefaultValue(false)]
		public bool ChargerAdresseCompleteSiPossible { get; set; }

		/// <summary>
		/// When true, a wait screen is shown while the download runs.
		/// </summary>
		[XmlAttribute()]
		[DefaultValue(false)]
		public bool EcranAttente { get; set; }

		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			// The points of interest of the customers (CodesClients, tags replaced) replace the iterator's items.
			GetClientPOIRequest request = new GetClientPOIRequest { ClientCodeList = WorkflowEngine.ReplaceTagsInternal(context, this.CodesClients, this.DataSource).SplitStrings('¤', true, true) };
			// The wait-screen flag goes with the send, and the response's success decides whether
			// the iterator is touched at all.
			WorkflowResponse<GetClientPOIResponse> response = DispatchWebRequests.Send<GetClientPOIResponse>(request, this.EcranAttente, context);
			if (!response.Succeeded)
			{
				// Returned as is, so the iterator keeps whatever items it already had.
				return response;
			}

			// With no screen history there is nowhere to put the results, yet the step still
			// reports success below.
			IDataSourceProxy iterator = context.GetScreenHistory();
			if (iterator != null)
			{
				// A missing response body or POIList gives an empty list, so the iterator is
				// cleared rather than left with old items; each POIFamily becomes one
				// SimpleValueViewModel.
				iterator.ViewModels = (response.Data?.POIList ?? new List<POIFamily>()).ConvertAll(family => new SimpleValueViewModel(family, context));
			}

			return new WorkflowResponse { Succeeded = true };
		}
	}
}
