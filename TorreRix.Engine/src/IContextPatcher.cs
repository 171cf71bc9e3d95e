/*
 * Patch returns void, so its only output is what it changes.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using TorreRix.Engine;
using TorreRix.Engine.Core.Interfaces;

internal interface IContextPatcher
{
    void Patch(WorkflowContext context);
}
