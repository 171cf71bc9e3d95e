/*
 * Linehaul filter for transport queries, numbered 0 to 3, None first.
 */
namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public enum GetTransportsLinehaulType
    {
        None = 0,
        Transport = 1,
        Contents = 2,
        Waiting = 3
    }
}
