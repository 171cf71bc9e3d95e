namespace TorreRix.Engine.Core.Attributes.SessionPreservation
{
    /// <summary>
    /// The state a screen keeps between its shows.
    /// </summary>
    public interface IScreenContext
    {
    }
}
