using System.Xml.Serialization;

namespace TorreRix.Engine.API.DispatchWeb.Request
{
    /// <summary>
    /// Demande de modification du mot de passe
    /// </summary>
    internal class UpdatePasswordRequest : RequestType
    {
        /// <summary>
        /// Mot de passe actuel
        /// </summary>
        public string OldPassword { get; set; }

        /// <summary>
        /// Nouveau mot de passe
        /// </summary>
        public string NewPassword { get; set; }
    }
}
