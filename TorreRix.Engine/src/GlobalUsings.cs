// IWorkflowResponse, IWorkflowResponseData, ISessionCacheContext and IHttpResponseWrapper stood in both
// TorreRix.Engine and TorreRix.Engine.Core; the fuller TorreRix.Engine.Core copies are built (the engine's are on the csproj's Compile Remove list), and
// the engine's files, which named them from TorreRix.Engine and TorreRix.Engine.API, see them here.
global using TorreRix.Engine.Core.Interfaces;
global using TorreRix.Engine.Core.API;
