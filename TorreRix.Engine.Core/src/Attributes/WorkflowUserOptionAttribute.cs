using System;

namespace TorreRix.Engine.Core.Attributes
{
    /// <summary>
    /// Marks an option the user may change.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class WorkflowUserOptionAttribute : Attribute
    {
        public WorkflowUserOptionAttribute(bool isLoggable = true, bool useSudo = false, bool resettable = false, bool exposed = false)
        {
            IsLoggable = isLoggable;
            UseSudo = useSudo;
            Resettable = resettable;
            Exposed = exposed;
        }

        public bool IsLoggable { get; private set; }

        public bool UseSudo { get; private set; }

        public bool Resettable { get; private set; }

        public bool Exposed { get; private set; }
    }
}
