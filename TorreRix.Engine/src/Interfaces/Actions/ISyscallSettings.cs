namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// Marks an action that carries system call settings.
    /// </summary>
    public interface ISyscallSettings
    {
    }
}
