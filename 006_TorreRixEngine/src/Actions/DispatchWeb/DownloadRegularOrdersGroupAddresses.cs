using Newtonsoft.Json;
using System.Xml.Serialization;
using System.ComponentModel;

using TorreRix.Engine.Interfaces;
using TorreRix.Engine.Interfaces.Actions;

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
	}
}
