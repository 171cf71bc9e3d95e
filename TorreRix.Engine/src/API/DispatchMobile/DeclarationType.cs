/*
 * Declaration kinds spaced by tens, with custom events starting at 110.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public enum DeclarationType
    {
        None = 0,
        Work = 10,
        Break = 20,
        CustomEvent1 = 110,
        CustomEvent2 = 120,
        CustomEvent3 = 130
    }
}
