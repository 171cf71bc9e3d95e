/*
 * Read-only descriptor that classifies a piece of session data by kind, GDPR status, security
 * grade, size and change frequency.
 */
using TorreRix.Engine.Core.Enums.SessionPreservation;

namespace TorreRix.Engine.Core.Interfaces.SessionPreservation
{
    public interface ISessionDataPreservation
    {
        Kind Kind { get; }
        Gdpr Gdpr { get; }
        SecurityRequirement Security { get; }
        DataSize Size { get; }
        ChangeFrequency ChangeFrequency { get; }
    }
}
