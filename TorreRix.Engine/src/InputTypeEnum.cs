/*
 * Values are implicit, so None is 0 and is therefore the default.
 */
namespace TorreRix.Engine
{
    public enum InputTypeEnum
    {
        None,
        Email,
        Telephone
    }
}
