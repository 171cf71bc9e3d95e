namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// Marks an action that shows or changes a screen.
    /// </summary>
    public interface IScreenAction
    {
    }
}
