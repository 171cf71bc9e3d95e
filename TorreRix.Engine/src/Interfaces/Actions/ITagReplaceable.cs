namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// Marks an action whose texts carry workflow tags to replace.
    /// </summary>
    public interface ITagReplaceable
    {
    }
}
