namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// Marks an action that searches entities.
    /// </summary>
    public interface IEntitySearchAction
    {
    }
}
