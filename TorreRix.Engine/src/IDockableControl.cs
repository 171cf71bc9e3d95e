/*
 * Exposes a single read-write bool, unlike most settings here, which are strings.
 */
namespace TorreRix.Engine
{
    public interface IDockableControl
    {
        bool DockFill
        {
            get;
            set;
        }
    }
}
