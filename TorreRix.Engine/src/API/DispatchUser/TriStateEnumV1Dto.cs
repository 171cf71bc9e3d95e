/*
 * Three-state answer where 0 is Undefined, so the enum's default value is Undefined.
 */
namespace TorreRix.Engine.API.DispatchUser
{
    public enum TriStateEnumV1Dto
    {
        Undefined = 0,
        Yes = 1,
        No = 2
    }
}
