/*
 * Contract for entities exposing a readable and writable NotificationType state.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public interface INotifiedEntity
    {
        NotificationType Notification { get; set; }
    }
}
