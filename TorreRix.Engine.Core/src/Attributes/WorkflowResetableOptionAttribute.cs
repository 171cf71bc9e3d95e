using System;

namespace TorreRix.Engine.Core.Attributes
{
    /// <summary>
    /// Marks an option that goes back to its default when the options are reset.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class WorkflowResetableOptionAttribute : Attribute
    {
    }
}
