using System;

namespace TorreRix.Engine.Core.Attributes.SessionPreservation
{
    /// <summary>
    /// Marks a type whose state is kept in session snapshots.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class SessionObjectAttribute : Attribute
    {
    }
}
