using System;

namespace TorreRix.Engine.Core.Attributes
{
    /// <summary>
    /// Declares the .NET type an element holds, and optionally the value it takes when it is not set.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class WorkflowSharpTypeAttribute : Attribute
    {
        public WorkflowSharpTypeAttribute(Type type)
        {
            Type = type;
        }

        public WorkflowSharpTypeAttribute(Type type, object defaultValue)
        {
            Type = type;
            DefaultValue = defaultValue;
        }

        public Type Type { get; private set; }

        public object DefaultValue { get; private set; }
    }
}
