namespace TorreRix.Engine.Controllers
{
	public partial class GlobalPositioningSystemController
	{
		/// <summary>
		/// Fixes rejected in a row by the filters (reset by the next accepted fix).
		/// </summary>
		private int _consecutiveReadFailedCount;

		/// <summary>
		/// The number of GPS reads rejected in a row since the last accepted fix.
		/// </summary>
		internal int? GetConsecutiveReadFailedCount() => this._consecutiveReadFailedCount;
	}
}
