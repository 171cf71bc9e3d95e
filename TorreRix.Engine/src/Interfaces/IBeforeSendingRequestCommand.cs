namespace TorreRix.Engine.Interfaces
{
    /// <summary>
    /// Marks the data a request carries into the step run just before it is sent (and that step's
    /// result), kept with the compiled request.
    /// </summary>
    public interface IBeforeSendingRequestCommand
    {
    }
}
