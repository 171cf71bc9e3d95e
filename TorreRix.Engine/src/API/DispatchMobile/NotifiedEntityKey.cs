/*
 * Pairs a notification type with an integer key as an INotifiedEntity.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public class NotifiedEntityKey : INotifiedEntity
    {
        public NotificationType Notification { get; set; }
        public int Key { get; set; }
    }
}
