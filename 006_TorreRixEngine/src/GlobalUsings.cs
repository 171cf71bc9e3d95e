// IWorkflowResponse, IWorkflowResponseData, ISessionCacheContext and IHttpResponseWrapper stood in both
// 006 and 007; the fuller 007 copies are built (006's are on the csproj's Compile Remove list), and
// the engine's files, which named them from TorreRix.Engine and TorreRix.Engine.API, see them here.
global using TorreRix.Engine.Core.Interfaces;
global using TorreRix.Engine.Core.API;
