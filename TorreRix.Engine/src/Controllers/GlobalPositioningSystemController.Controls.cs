namespace TorreRix.Engine.Controllers
{
	public partial class GlobalPositioningSystemController
	{
		/// <summary>
		/// Gives an accepted fix its weight for the averaging (list size, satellites, accuracy),
		/// as AlgoCheckPip computes it.
		/// </summary>
		private void SetProperyWeigthOfPosition(Position position, WorkflowContext context)
		{
			this.AlgoCheckPip(position);
		}
	}
}
