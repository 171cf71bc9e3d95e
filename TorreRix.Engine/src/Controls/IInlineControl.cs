namespace TorreRix.Engine.Interfaces.Controls
{
    /// <summary>
    /// Marks a control that takes the height of its content (label, button, text box ...), not the
    /// height of its parent.
    /// </summary>
    public interface IInlineControl
    {
    }
}
