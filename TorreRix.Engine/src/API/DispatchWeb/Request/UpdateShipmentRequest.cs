using System.Xml.Serialization;

namespace TorreRix.Engine.API.DispatchWeb.Request
{
    /// <summary>
    /// Demande de modification d'un ordre de mission
    /// </summary>
    internal class UpdateShipmentRequest : RequestType
    {
        /// <summary>
        /// Ordre de mission aller
        /// </summary>
        public Shipment Shipment { get; set; }

        /// <summary>
        /// Ordre de mission retour
        /// </summary>
        public Shipment ReturnShipment { get; set; }

        /// <summary>
        /// Permet d'ignorer le contrôle ville lors de l'envoi
        /// 0: non
        /// 1: oui
        /// </summary>
        public bool ByPassCityControl { get; set; }

        /// <summary>
        /// Demande le calcul des prix avec taxes
        /// 0: Seuls les prix HT sont retournés
        /// 1: Les prix TTC sont retournés
        /// </summary>
        public bool ComputePriceWithTaxes { get; set; }

        /// <summary>
        /// Désactive la recherche d'itinéraire et le calcul des temps associés.
        /// Le prix ne sera calculé que sur la distance à vol d'oiseau (courses à créneaux
        /// et rythme / frais kilométrique)
        /// 0: non
        /// 1: oui
        /// </summary>
        public bool SkipDistanceComputing { get; set; }

        /// <summary>
        /// Permet de donner des consignes de mise à jour de l'ordre de mission à l'autorité
        /// de dispatch.
        /// </summary>
        public string UpdateComment { get; set; }

        /// <summary>
        /// Permet de donner des consignes de mise à jour de l'ordre de mission à l'autorité
        /// de dispatch. (retour)
        /// </summary>
        public string ReturnUpdateComment { get; set; }
    }
}
