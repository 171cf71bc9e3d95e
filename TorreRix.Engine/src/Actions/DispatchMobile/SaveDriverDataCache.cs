using System.Xml.Serialization;
using TorreRix.Engine.Core.Interfaces;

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

		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			// The signed-in driver's session (credential, cache of transports and reference data) is
			// written to the local database, from which the next start restores it.
			DriverWorkflowPair pair = new DriverWorkflowPair { Driver = MobileDispatchHelpers.GetDriverContext(context), Workflow = context };
			if (pair.Driver == null || !pair.Driver.IsLogged)
			{
				return new WorkflowResponse { Succeeded = true };
			}

			return WorkflowEngine.DataBase.SaveDriverContext(pair.Driver.CurrentDriverId, pair.Driver, pair.Workflow);
		}
	}
}
