using System;

namespace TorreRix.Engine.Core.Attributes
{
    /// <summary>
    /// The workflow tag (e.g. "{Contexte.Client.Code}") that stands for an element.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
    public sealed class WorkflowTagAttribute : Attribute
    {
        public WorkflowTagAttribute(string tag)
        {
            Tag = tag;
        }

        public string Tag { get; private set; }
    }
}
