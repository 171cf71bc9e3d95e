namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// Marks an action that writes to the log.
    /// </summary>
    public interface IActionLogger
    {
    }
}
