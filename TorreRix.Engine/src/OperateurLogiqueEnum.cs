namespace TorreRix.Engine
{
	/// <summary>
	/// Enumération des opérateurs logiques
	/// </summary>
	public enum OperateurLogiqueEnum
	{
		/// <summary>
		/// Values are explicit, so reordering members does not change stored numbers.
		/// </summary>
		Et = 0,
		Ou = 1,
		OuExclusif = 2,
	}
}
