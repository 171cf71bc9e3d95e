using System;

namespace TorreRix.Engine.API.DispatchMobile
{
    /// <summary>
    /// Représente un colis, lorsqu'il est annoncé par le chauffeur dans un itinéraire.
    /// </summary>
    public class WayPointAnnouncedPackage
    {
        /// <summary>
        /// Id interne
        /// </summary>
        public int WayPointAnnouncedPackageId { get; set; }

        /// <summary>
        /// In bar code du colis.
        /// </summary>
        public string Barcode { get; set; }

        /// <summary>
        /// Date de disposition de ce colis.
        /// La date est utc (z).
        /// Je peux avoir 1 seul colis, et plusieurs. date différente.
        /// Je peux avoir plusieurs itérations.
        /// 
        /// Lorsqu'un contient plus d'un colis, il possède une date d'aposition superieur
        /// à un contenant qui n'en contient qu'un seul.
        /// Dans le même ordre d'idée, chaque contenant lié à une course arrive à la fin, dans un ordre sequentiel de tournée et d'itération d'une tournée.
        /// Alors lorsque cela surchage, les informations pour un même colis peuvent apparaïtre sous plusieurs
        /// representations.
        /// Afins d'éviter la confusion, il faut considérer le plus petit
        /// DisposalUtcDate pour un même colis, et ignorer les autres apparition entre la
        /// premiere fois et le WayPointRegularOrder.Endorsement = maintenant.
        /// </summary>
        public DateTime DisposalUtcDate { get; set; }

        /// <summary>
        /// Date à laquel le colis doit être remis au destinataire.
        /// </summary>
        public DateTime? ScheduledDeliveryUtcDate { get; set; }

        /// <summary>
        /// Pointeur vers la commande régulière.
        /// </summary>
        public int? RegularOrderId { get; set; }

        /// <summary>
        /// Adresse de collecte du colis.
        /// </summary>
        public int? PickupAddressId { get; set; }

        /// <summary>
        /// Adresse de livraison du colis.
        /// </summary>
        public int? DeliveryAddressId { get; set; }

        /// <summary>
        /// Pointeur vers le check point déclent le dépo.
        /// </summary>
        public int? WayPointId { get; set; }
    }
}
