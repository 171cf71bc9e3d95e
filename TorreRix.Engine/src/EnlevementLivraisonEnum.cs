/*
 * Values are implicit 0, 1 and 2, so NonDefini is the default.
 */
namespace TorreRix.Engine
{
	public enum EnlevementLivraisonEnum
	{
		NonDefini,
		Enlevement,
		Livraison
	}
}
