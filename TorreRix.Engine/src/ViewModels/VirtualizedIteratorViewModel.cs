using System.Xml.Serialization;
using Newtonsoft.Json;

namespace TorreRix.Engine.ViewModels
{
	/// <summary>
	/// Permet d'itérer un document sans avoir à les charger tous en mémoires
	/// </summary>
	public sealed class VirtualizedIteratorViewModel : ViewModelBase
	{
		public VirtualizedIteratorViewModel()
		{
		}

		internal VirtualizedIteratorViewModel(WorkflowContext workflowContext)
			: base(workflowContext)
		{
		}

		/// <summary>
		/// Le nombre de documents dans la page actuelle
		/// </summary>
		public int LastItemCount { get; set; }

		/// <summary>
		/// L'index de la page actuellement traitée
		/// </summary>
		public int PageIndex { get; set; }
	}
}
