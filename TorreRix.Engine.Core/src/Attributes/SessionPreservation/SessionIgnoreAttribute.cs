using System;

namespace TorreRix.Engine.Core.Attributes.SessionPreservation
{
    /// <summary>
    /// Keeps a property out of session snapshots.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class SessionIgnoreAttribute : Attribute
    {
    }
}
