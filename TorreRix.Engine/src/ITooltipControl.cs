/*
 * The tooltip can be set both through the property and through SetTooltip.
 */
namespace TorreRix.Engine
{
    public interface ITooltipControl
    {
        string Tooltip
        {
            get;
            set;
        }

        void SetTooltip(string tooltip);
    }
}
