/*
 * The checked state is held as a string, not a bool.
 */
namespace TorreRix.Engine
{
    public interface ICheckableControl
    {
        string Checked
        {
            get;
            set;
        }
    }
}
