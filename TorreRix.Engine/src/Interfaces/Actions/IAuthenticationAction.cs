namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// Marks an action that needs the user's credentials (not run unsafely in a parallel task).
    /// </summary>
    public interface IAuthenticationAction
    {
    }
}
