namespace TorreRix.Engine.API.DispatchWeb.Response
{
    /// <summary>
    /// The answer to SetCustomParametersRequest: the status and errors of ResponseType only.
    /// </summary>
    class SetCustomParametersResponse : ResponseType
    {
    }
}
