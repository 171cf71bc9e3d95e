/*
 * Grades of how often session data changes, read through ISessionDataPreservation.ChangeFrequency.
 */
namespace TorreRix.Engine.Core.Enums.SessionPreservation
{
    public enum ChangeFrequency
    {
        Never,
        Rarely,
        Sometimes,
        Often,
        Unpredictable
    }
}
