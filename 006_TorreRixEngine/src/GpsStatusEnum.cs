namespace TorreRix.Engine
{
	/// <summary>
	/// GPS state, from fixing to fix acquired, or off or not ready.
	/// </summary>
	public enum GpsStatusEnum
	{
		Fixing,
		FixAcquired,
		OffOrNorReady
	}
}
