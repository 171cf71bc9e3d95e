using System;

namespace TorreRix.Engine.Core.Attributes
{
    /// <summary>
    /// Says whether a workflow may write a control property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Interface | AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class WorkflowControlPropertyWriteAccessAttribute : Attribute
    {
        public WorkflowControlPropertyWriteAccessAttribute(bool writable)
        {
            Writable = writable;
        }

        public bool Writable { get; private set; }
    }
}
