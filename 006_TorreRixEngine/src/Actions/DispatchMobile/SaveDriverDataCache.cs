using System.Xml.Serialization;

namespace TorreRix.Engine.Actions.DispatchMobile
{
	/// <summary>
	/// Action qui sauvegarde les données du driver
	/// </summary>
	[XmlRoot(Namespace = "", IsNullable = false)]
	public sealed class SaveDriverDataCache : ProcessAction
	{
		/// <summary>
		/// Contexte du driver et contexte du workflow
		/// </summary>
		private sealed class DriverWorkflowPair
		{
			/// <summary>
			/// The driver context and the workflow context are held together in one object, as the
			/// class summary states.
			/// </summary>
			public DriverContext Driver;
			public WorkflowContext Workflow;
		}
	}
}
