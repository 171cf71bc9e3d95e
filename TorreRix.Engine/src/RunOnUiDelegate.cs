/*
 * Generic callback taking one parameter of type T and returning an IWorkflowResponse.
 */
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine
{
    public delegate IWorkflowResponse RunOnUiDelegate<T>(T parameter);
}
