namespace TorreRix.Engine
{
	/// <summary>
	/// GPS state, from fixing to fix acquired, or off or not ready.
	/// </summary>
	public enum GpsStatusEnum
	{
		Fixing,
		FixAcquired,
		OffOrNorReady,
		/// <summary>
		/// The receiver stopped or failed (a slow fix): the next positions start a fresh average.
		/// </summary>
		OffOrFailed
	}
}
