/*
 * Pairs a Label with a Text as two independent read-write strings, both null until set and never
 * checked against or linked to each other.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public class PredefinedMessage
    {
        string label;
        public string Label
        {
            get
            {
                return label;
            }
            set
            {
                label = value;
            }
        }

        string text;
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }
    }
}
