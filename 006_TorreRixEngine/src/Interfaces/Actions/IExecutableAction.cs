namespace TorreRix.Engine
{
    /// <summary>
    /// Marks settings that belong to an action the engine executes.
    /// </summary>
    public interface IExecutableAction
    {
    }
}
