/*
 * Three security grades for session data, reported by ISessionDataPreservation.Security.
 */
namespace TorreRix.Engine.Core.Enums.SessionPreservation
{
    public enum SecurityRequirement
    {
        Low,
        Normal,
        Strong,
    }
}
