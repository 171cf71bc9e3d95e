namespace TorreRix.Engine.Core.API
{
    public static class ApiRequest
    {
        /// <summary>
        /// The HTTP method of a request that carries no body.
        /// </summary>
        public const string DefaultHttpVerb = "GET";
    }
}
