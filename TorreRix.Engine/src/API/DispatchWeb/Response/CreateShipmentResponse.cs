using System.Xml.Serialization;

namespace TorreRix.Engine.API.DispatchWeb.Response
{
    /// <summary>
    /// Réponse à la demande de création d'ordre de mission
    /// </summary>
    internal class CreateShipmentResponse : ResponseType
    {
        /// <summary>
        /// Ordre de mission aller créé
        /// </summary>
        public Shipment Shipment { get; set; }

        /// <summary>
        /// Ordre de mission retour créé
        /// </summary>
        public Shipment ReturnShipment { get; set; }

        /// <summary>
        /// Prix TTC du total de l'ordre de mission
        /// </summary>
        public double TotalAmountWithTaxes { get; set; }

        /// <summary>
        /// Prix HT du total de l'ordre de mission
        /// </summary>
        public double TotalAmountWithoutTaxes { get; set; }
    }
}
