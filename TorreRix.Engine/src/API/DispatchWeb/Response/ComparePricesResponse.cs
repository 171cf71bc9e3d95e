using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorreRix.Engine.API.DispatchWeb.Response
{
    /// <summary>
    /// Réponse d'une requête de type ComparePrice
    /// </summary>
    internal class ComparePricesResponse : ResponseType
    {
        /// <summary>
        /// Liste des prix calculés
        /// </summary>
        public List<ServicePrice> ServiceList { get; set; }

        /// <summary>
        /// Liste des autres prestations de cette famille de service sans prix calculé
        /// </summary>
        public List<ServiceFamilly> ServiceFamillyList { get; set; }

        /// <summary>
        /// Liste des prestations rejetées par le calcul et la raison du rejet de la prestation
        /// par l'algorithme de sélection des prix calculés
        /// </summary>
        public List<RejectedService> RejectedServices { get; set; }
    }
}
