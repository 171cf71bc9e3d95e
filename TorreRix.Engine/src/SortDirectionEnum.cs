/*
 * Sort direction: Ascendant 0, Descendant 1, None 2.
 */
namespace TorreRix.Engine
{
    public enum SortDirectionEnum
    {
        Ascendant = 0,
        Descendant = 1,
        None = 2
    }
}
