namespace TorreRix.Engine.Interfaces.Controls
{
    /// <summary>
    /// Marks a control that shows a map (map, location picker).
    /// </summary>
    public interface IMapControl
    {
    }
}
