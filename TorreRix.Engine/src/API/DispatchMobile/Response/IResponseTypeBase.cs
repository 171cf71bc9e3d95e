namespace TorreRix.Engine.API.DispatchMobile.Response
{
    /// <summary>
    /// Marks the reply envelopes (ResponseType, ResponseTypeBase); they share no member.
    /// </summary>
    internal interface IResponseTypeBase
    {
    }
}
