using TorreRix.Engine.Controllers.API.DispatchUser.Users;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Actions;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorreRix.Engine.Actions.DispatchUser
{
	[XmlRoot("DownloadDispatchUserPermissions", Namespace = "", IsNullable = false)]
	public sealed class DownloadDispatchUserPermissions : ProcessAction, IAttributeBag, IDownloadDataAction
	{
		[XmlAttribute, DefaultValue(false)]
		public bool EcranAttente { get; set; }

		#region Parameters
		/// <summary>
		/// Paging and sort values are kept as strings so they can hold workflow expressions rather
		/// than literal numbers.
		/// </summary>
		[XmlAttribute]
		public string PageIndex { get; set; }
		[XmlAttribute]
		public string MaxResultsPerPage { get; set; }
		[XmlAttribute]
		public string Sort { get; set; }
		[XmlAttribute]
		public string FieldsWithDescendingSort { get; set; }

		/// <summary>
		/// Flow names run according to the download outcome: one on results, one on an empty
		/// result.
		/// </summary>
		[XmlAttribute]
		public string OnDownloadSucceeded { get; set; }
		[XmlAttribute]
		public string OnNoResult { get; set; }

		/// <summary>
		/// When true, results are added to the current iterator instead of replacing it.
		/// </summary>
		[XmlAttribute, DefaultValue(false)]
		public bool AppendResultsOnIterator { get; set; }
		#endregion
	}
}
