namespace TorreRix.Engine.Controllers
{
	public partial class GlobalPositioningSystemController
	{
		/// <summary>
		/// The weight (quality) of the last accepted fix, as AlgoCheckPip gave it (at least 1); null
		/// while no fix was accepted, i.e. the device is not active yet.
		/// </summary>
		internal int? GetQualityRate() => this.GetLastPosition()?.GetWeight();
	}
}
