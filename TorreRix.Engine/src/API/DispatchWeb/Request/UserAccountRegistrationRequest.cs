using System.Xml.Serialization;

namespace TorreRix.Engine.API.DispatchWeb.Request
{
    /// <summary>
    /// Demande de création de compte utilisateur
    /// </summary>
    internal class UserAccountRegistrationRequest : RequestType
    {
        /// <summary>
        /// Informations du nouvel utilisateur
        /// </summary>
        public UserAccountRegistration UserAccountRegistration { get; set; }
    }
}
