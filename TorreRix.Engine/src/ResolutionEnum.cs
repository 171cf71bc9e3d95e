/*
 * Resolution levels where Medium is 2, numerically above High at 1.
 */
namespace TorreRix.Engine
{
    public enum ResolutionEnum
    {
        Low = 0,
        High = 1,
        Medium,
    }
}
