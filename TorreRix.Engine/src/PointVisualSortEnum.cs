/*
 * Point display order: Aucun 0, pickup first 1, delivery first 2.
 */
namespace TorreRix.Engine
{
    public enum PointVisualSortEnum
    {
        Aucun,
        EnlevementAvantLivraison,
        LivraisonAvantEnlevement,
    }
}
