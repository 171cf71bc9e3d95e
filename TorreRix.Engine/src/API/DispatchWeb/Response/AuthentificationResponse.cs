using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorreRix.Engine.API.DispatchWeb.Response
{
	/// <summary>
	/// Réponse à la demande d'authentification
	/// </summary>
	internal class AuthentificationResponse : ResponseType
	{
	/// <summary>
	/// L'identification a réussi
	/// </summary>
	public bool Authentified { get; set; }

        /// <summary>
        /// Liste des clients pouvant être sélectionnés
        /// </summary>
        public List<string> Clients { get; set; }

	/// <summary>
	/// Jeton de connexion
	/// </summary>
    public string ConnectionToken { get; set; }

         /// <summary>
        /// Langue associée à l'utilisateur
        /// </summary>
        public string Language { get; set; }

        /// <summary>
        /// Droits et pouvoirs associés
        /// </summary>
        public UserRights UserRights { get; set; }

	/// <summary>
	/// le session Id aspx associé à l'utilisateur.
	/// </summary>
	public string ASPNetSessionId { get; set; }

    /// <summary>
    /// informations du donneur d'ordre associé à l'utilisateur.
    /// </summary>
    public OrderingParty Orderer { get; set; }
    }
}
