using System.Xml.Serialization;

namespace TorreRix.Engine.API.DispatchWeb.Request
{
    /// <summary>
    /// Demande de recherche sur les ordres de mission
    /// </summary>
    internal class SearchRequest : RequestType
    {
        /// <summary>
        /// Critères de la recherche
        /// </summary>
        public Search SearchParams { get; set; }

        /// <summary>
        /// Numéro de page pour la pagination
        /// </summary>
        public int PageNumber { get; set; }

        /// <summary>
        /// Limite de résultats
        /// </summary>
        public int ResultLimit { get; set; }

        /// <summary>
        /// Trier par tendance :
        /// DES > du plus élevé au plus bas (Descending)
        /// ASC > du plus bas au plus élevé (Ascending)
        /// </summary>
        public string SortOrder { get; set; }

        /// <summary>
        /// Trier par champ :
        /// O.MSDATE > Date de mission
        /// M.REQPUDATE > Date de planification enlèvement
        /// M.REQDELIDATE > Date de planification livraison
        /// O.LASTNAME > Nom expéditeur
        /// O.COMPANYNAME > Nom société expéditeur,
        /// O.STREET1 > Adresse expéditeur
        /// O.ZIPCODE > Code postal expéditeur
        /// P.LASTNAME > Nom destinataire
        /// P.COMPANYNAME > Nom société destinataire
        /// P.STREET1 > Adresse destinataire
        /// P.ZIPCODE > Code postal destinataire
        /// </summary>
        public string SortField { get; set; }

        /// <summary>
        /// Si vrai, chargement de l'historique des envois
        /// </summary>
        public bool LoadShipmentHistory { get; set; }

        /// <summary>
        /// Si vrai, chargement des alertes de géolocalisation révoquées
        /// </summary>
        public bool LoadRevokedGeoDeviceAlerts { get; set; }
    }
}
