using System;
using TorreRix.Engine.Core.Enums.SessionPreservation;
using TorreRix.Engine.Core.Interfaces.SessionPreservation;

namespace TorreRix.Engine.Core.Attributes.SessionPreservation
{
    /// <summary>
    /// Classifies a session property; its five values together make its CategoryKey.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class SessionPropertyAttribute : Attribute, ISessionDataPreservation
    {
        public SessionPropertyAttribute(DataSize size, Kind kind, Gdpr gdpr, ChangeFrequency changeFrequency, SecurityRequirement security)
        {
            Size = size;
            Kind = kind;
            Gdpr = gdpr;
            ChangeFrequency = changeFrequency;
            Security = security;
        }

        public DataSize Size { get; private set; }

        public Kind Kind { get; private set; }

        public Gdpr Gdpr { get; private set; }

        public ChangeFrequency ChangeFrequency { get; private set; }

        public SecurityRequirement Security { get; private set; }

        public string CategoryKey
        {
            get { return string.Join("|", Size, Kind, Gdpr, ChangeFrequency, Security); }
        }
    }
}
