using System.Xml.Serialization;

namespace TorreRix.Engine.API.DispatchWeb.Response 
{
    /// <summary>
    /// Réponse à la demande de calcul de prix
    /// </summary>
    internal class ComputePriceResponse : ResponseType
    {
        /// <summary>
        /// Course aller
        /// </summary>
        public Shipment Shipment { get; set; }

        /// <summary>
        /// Course retour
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
