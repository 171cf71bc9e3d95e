namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// Marks an action whose server response is tracked.
    /// </summary>
    public interface IResponseTracked
    {
    }
}
