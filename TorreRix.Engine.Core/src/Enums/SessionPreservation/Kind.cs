/*
 * Categories of session data, reported by ISessionDataPreservation.Kind, separating two cache
 * kinds from constant and variable values.
 */
namespace TorreRix.Engine.Core.Enums.SessionPreservation
{
    public enum Kind
    {
        TemporaryCache,
        PermanentCache,
        Constant,
        Variable
    }
}
