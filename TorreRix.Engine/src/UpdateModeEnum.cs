/*
 * Update mode: Aucun 0, one of two stores at 1 or 2, Tous 3.
 */
namespace TorreRix.Engine
{
    public enum UpdateModeEnum
    {
        Aucun,
        DrarenoStore,
        SystemStore,
        Tous
    }
}
