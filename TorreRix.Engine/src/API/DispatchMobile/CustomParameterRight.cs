/*
 * Access level of a custom parameter, from Hidden (0) to Write (2).
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public enum CustomParameterRight
    {
        Hidden = 0,
        ReadOnly = 1,
        Write = 2
    }
}
