namespace TorreRix.Engine.API.DispatchStore.Request
{
    /// <summary>
    /// Base of the requests sent to DispatchStore; each request carries its own fields.
    /// </summary>
    internal abstract class StoreBaseRequest
    {
    }
}
