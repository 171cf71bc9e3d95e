/*
 * Tracking filter: NonTracke 0, Tracke 1, Tous 2.
 */
namespace TorreRix.Engine
{
    public enum TrackedStatusEnum
    {
        NonTracke = 0,
        Tracke = 1,
        Tous = 2
    }
}
