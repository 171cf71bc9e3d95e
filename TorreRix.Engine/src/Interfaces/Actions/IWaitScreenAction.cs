namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// Marks an action that shows the wait screen while it runs.
    /// </summary>
    public interface IWaitScreenAction
    {
    }
}
