namespace TorreRix.Engine.API.DispatchMobile
{
    public partial class Mission : INotifiedEntity
    {
        /// <summary>
        /// What the server says changed on the transport (Modified when it is sent again).
        /// </summary>
        public NotificationType Notification { get; set; }
    }
}
