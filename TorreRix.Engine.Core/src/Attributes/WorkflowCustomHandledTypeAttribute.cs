using System;

namespace TorreRix.Engine.Core.Attributes
{
    /// <summary>
    /// Marks an element whose type is decided where it is handled, not declared.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class WorkflowCustomHandledTypeAttribute : Attribute
    {
    }
}
