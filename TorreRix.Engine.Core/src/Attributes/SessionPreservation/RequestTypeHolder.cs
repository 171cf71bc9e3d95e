using System;
using System.Collections.Generic;

namespace TorreRix.Engine.Core.Attributes.SessionPreservation
{
    /// <summary>
    /// One session object in a snapshot: its type and two parallel lists, the property names
    /// (TypeData) and their serialized values (PropertyData).
    /// </summary>
    public sealed class RequestTypeHolder
    {
        public RuntimeTypeHandle Type { get; set; }

        public RuntimeTypeHandle uniqueId
        {
            get { return Type; }
        }

        public List<string> TypeData { get; set; }

        public List<string> PropertyData { get; set; }
    }
}
