using Newtonsoft.Json;
using System.Xml.Serialization;
using System.ComponentModel;

using TorreRix.Engine.Interfaces;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Interfaces.Actions;
using TorreRix.Engine.ViewModels.DispatchWeb;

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
	}
}
