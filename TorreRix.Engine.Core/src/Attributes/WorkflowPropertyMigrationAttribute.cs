using System;

namespace TorreRix.Engine.Core.Attributes
{
    /// <summary>
    /// Names the path a legacy option property moved to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
    public sealed class WorkflowPropertyMigrationAttribute : Attribute
    {
        public WorkflowPropertyMigrationAttribute(string newPath)
        {
            NewPath = newPath;
        }

        public string NewPath { get; private set; }
    }
}
