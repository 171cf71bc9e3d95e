using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorreRix.Engine.API.DispatchWeb.Response
{
    /// <summary>
    /// Réponse à la demande d'AutocompleteStreet
    /// </summary>
    internal class AutoCompleteStreetResponse : ResponseType
    {
        /// <summary>
        /// Liste des rues possibles pour un nom de rue
        /// </summary>
        public List<Address> MatchAddress { get; set; }
    }
}
