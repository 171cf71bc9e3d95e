namespace TorreRix.Engine
{
    public sealed partial class WorkflowEngine
    {
        /// <summary>
        /// The engine's connection to the API of its workflow's credential type (the geolocation
        /// report reads the user's signed-in state from it at the present time).
        /// </summary>
        internal EngineApiConnection Zeroconf() => new EngineApiConnection(this);

        internal sealed class EngineApiConnection
        {
            private readonly WorkflowEngine engine;

            internal EngineApiConnection(WorkflowEngine engine)
            {
                this.engine = engine;
            }

            /// <summary>
            /// The session of that API is signed in.
            /// </summary>
            internal bool IsWorkflowEngineApiConnected()
            {
                var session = engine.GetLocalizationService()?.GetCurrentApiServer(ApiDestinations2.OfCredentialType(engine.Options.TypeIdentifiantConnexion));
                return session != null && session.IsLogged;
            }
        }
    }
}
