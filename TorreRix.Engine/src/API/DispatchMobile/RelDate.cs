/*
 * Relative position to a date: Before 0, At 1, After 2.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public enum RelDate : int
    {
        Before,
        At,
        After
    }
}
