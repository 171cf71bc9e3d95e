/*
 * Five optimization settings, numbered explicitly from Disabled at 0 up to Level4 at 4.
 */
namespace TorreRix.Engine.Core.Enums
{
    public enum OptimizationLevel
    {
        Disabled = 0,
        Level1 = 1,
        Level2 = 2,
        Level3 = 3,
        Level4 = 4
    }
}
