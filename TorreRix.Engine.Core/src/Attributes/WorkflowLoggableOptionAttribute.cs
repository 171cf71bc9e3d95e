using System;

namespace TorreRix.Engine.Core.Attributes
{
    /// <summary>
    /// Marks an option whose value may be written to the log.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class WorkflowLoggableOptionAttribute : Attribute
    {
    }
}
