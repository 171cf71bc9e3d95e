/*
 * Values are implicit 0 to 2, so Normal is what an unset field holds.
 */
namespace TorreRix.Engine
{
	public enum FormatageTexteEnum
	{
		Normal,
		Majuscule,
		EntierPositif
	}
}
