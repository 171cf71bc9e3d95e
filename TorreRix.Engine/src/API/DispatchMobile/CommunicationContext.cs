namespace TorreRix.Engine.API.DispatchMobile
{
    /// <summary>
    /// Per-user communication options sent to the mobile client.
    /// </summary>
    public class CommunicationContext
    {
        /// <summary>
        /// Désactiver la communication SMS pour l'utilisateur
        /// </summary>
        public bool DisableSmsCommunication { get; set; }
    }
}
