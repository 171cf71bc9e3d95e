using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorreRix.Engine.API.DispatchWeb.Request
{
    /// <summary>
    /// Permet de personnaliser des données dans un ordre de mission
    /// </summary>
    internal class SetCustomParametersRequest : RequestType
    {
        /// <summary>
        /// Identifiant de l'ordre de mission à mettre à jour
        /// </summary>
        public int InternalMissionId { get; set; }

        /// <summary>
        /// Liste des paramètres à personnaliser dans l'ordre de mission
        /// </summary>
        public List<CustomField> ServiceParams { get; set; }
    }
}
