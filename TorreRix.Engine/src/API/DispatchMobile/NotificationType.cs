/*
 * Whether an entity was modified: 0 unmodified, 1 modified.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public enum NotificationType
    {
        UnModified = 0,
        Modified = 1,
    }
}
