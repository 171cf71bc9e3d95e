/*
 * Size categories for session data, reported by ISessionDataPreservation.Size, including a
 * Variable case.
 */
namespace TorreRix.Engine.Core.Enums.SessionPreservation
{
    public enum DataSize
    {
        Small,
        Normal,
        Large,
        Variable
    }
}
