/*
 * Downloads the addresses of one regular orders group and hands them to the shared
 * download-succeeded handling, which builds one AddressViewModel per address. The group id is
 * taken from IdGroupeOrdreRegulier after tag replacement and parsed as an integer before the
 * request is sent. A failed send is returned unchanged, so no view models are built.
 */
using Newtonsoft.Json;
using System.Xml.Serialization;
using System.ComponentModel;

using TorreRix.Engine.Interfaces;
using TorreRix.Engine.Interfaces.Actions;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.API.DispatchWeb.Request;
using TorreRix.Engine.API.DispatchWeb.Response;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels;

namespace TorreRix.Engine.Actions.DispatchWeb
{
	[XmlRoot("DownloadRegularOrdersGroupAddresses", Namespace="", IsNullable=false)]
	public sealed class DownloadRegularOrdersGroupAddresses : ProcessAction, IDownloadDataAction, IWaitScreenAction
	{
		[XmlAttribute()]
		[DefaultValue(false)]
		public bool EcranAttente { get; set; }

		[XmlAttribute()]
		[DefaultValue(false)]
		public bool AppendResultsOnIterator { get; set; }

		[XmlAttribute()]
		public string OnDownloadSucceeded { get; set; }

		[XmlAttribute()]
		public string OnNoResult { get; set; }

		[XmlAttribute()]
		[DefaultValue(false)]
		public bool SiPasEnCache { get; set; }

		[XmlAttribute()]
		public string IdGroupeOrdreRegulier { get; set; }

		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			// The addresses of the regular orders group (tags replaced) go to the iterator.
			GetGroupeOrdresReguliersAdressesRequest request = new GetGroupeOrdresReguliersAdressesRequest { GroupId = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, this.IdGroupeOrdreRegulier, this.DataSource), true, context) };
			// Sent with the wait-screen flag; only a successful response reaches the view model
			// step.
			WorkflowResponse<GetGroupeOrdresReguliersAdressesResponse> response = DispatchWebRequests.Send<GetGroupeOrdresReguliersAdressesResponse>(request, this.EcranAttente, context);
			if (!response.Succeeded)
			{
				return response;
			}

			// Unlike the points-of-interest step, a null response body passes null Addresses to
			// the factory instead of an empty list; the step itself is passed along with the data.
			return ViewModelFactories.OnDownloadSucceeded<Address, ViewModels.DispatchWeb.AddressViewModel>(this, response.Data?.Addresses, context);
		}
	}
}
