/*
 * Text content and an int font size, both settable.
 */
namespace TorreRix.Engine
{
    public interface ITextControl
    {
        string Text
        {
            get;
            set;
        }

        int FontSize
        {
            get;
            set;
        }
    }
}
