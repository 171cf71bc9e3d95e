/*
 * Exposes a single read-write Group string.
 */
namespace TorreRix.Engine
{
    public interface IGroupedControl
    {
        string Group
        {
            get;
            set;
        }
    }
}
