/*
 * Three-way value, with an Unknown case, returned by ISessionDataPreservation.Gdpr.
 */
namespace TorreRix.Engine.Core.Enums.SessionPreservation
{
    public enum Gdpr
    {
        Yes,
        No,
        Unknown
    }
}
