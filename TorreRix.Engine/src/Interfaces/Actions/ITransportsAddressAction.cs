namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Marks an action that works on the addresses of transports.
    /// </summary>
    public interface ITransportsAddressAction
    {
    }
}
