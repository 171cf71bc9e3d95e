/*
 * Values are implicit 0 to 2, so Tous is the default.
 */
namespace TorreRix.Engine
{
	public enum InclusionEnum
	{
		Tous,
		Avec,
		Sans
	}
}
