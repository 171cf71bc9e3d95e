using System;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchUser.Customers;
using TorreRix.Engine.API.DispatchUser.Services;

namespace TorreRix.Engine.API.DispatchUser.Transports
{
    /// <summary>
    /// Plain data contract with no logic: every member is an auto-property, so nothing here checks
    /// values, fills defaults or ties the pickup and delivery fields together. Nullable members
    /// stay null when absent, while the short date conditions default to 0 and
    /// CustomerCallLocalDateTime to DateTime.MinValue. The pickup and delivery date fields form
    /// parallel groups, so a change to one side usually needs the matching change on the other.
    /// Collections are plain ICollection properties with no initializer, so readers must allow for
    /// null as well as empty. All the DateTime values are named as local times with no offset kept,
    /// so comparing them across sites in different zones gives no meaningful order.
    /// </summary>
    public class TransportV1Dto : IDispatchApiDto
    {
        /// <summary>
        /// Id Engine
        /// </summary>
        public int TransportId { get; set; }
        /// <summary>
        /// Mission, round and driver ids are nullable ints, so a transport can exist unassigned;
        /// null, not zero, means absent here.
        /// </summary>
        public int? MissionId { get; set; }
        /// <summary>
        /// Nullable like MissionId; null, not zero, means no round.
        /// </summary>
        public int? RoundId { get; set; }
        /// <summary>
        /// Nothing here checks the format or presence of the agency code.
        /// </summary>
        public string AgencyCode { get; set; }

        /// <summary>
        /// Identifiant unique serveur du module OnDemand pour cette affectation et à présenter en retour dans chacun des appels suivants liés à cette affectation. En cas de création d'une nouvelle affectation, cette clef devra être transmise en valeur nulle.
        /// </summary>
        public string Sign { get; set; }

        /// <summary>
        /// Id Engine
        /// </summary>
        public int? DriverId { get; set; }

        /// <summary>
        /// Cf statuses
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Heure de filtrage (e.g. "2015-06-11T14:05:03.347" hors fuseau)
        /// </summary>
        public DateTime CustomerCallLocalDateTime { get; set; }

        /// <summary>
        /// pour connaître toutes les caractéristiques du service d'affectation.
        /// (sélection onglet descriptif du service Ecran Prestashop).
        /// </summary>
        public ServiceV1Dto Service { get; set; }

        /// <summary>
        /// Pour récupérer les informations du client d'affectation, envoi de la civilité par email
        /// </summary>
        public CustomerV1Dto Customer { get; set; }

        /// <summary>
        /// Si Prestashop ne fournit pas de contrainte, cette valeur est nullement, cela peut être soit une date (01/03/2016), ou un filtrage demi-journée (ex. 01/03/2015 matin).
        /// </summary>
        public DateTime? PickupContractualLocalDateTime { get; set; }

        /// <summary>
        /// 0 : date exacte, 1 : la veille, 16 : avant, 9 : matin, Pas de mention spécifique de l'heure si sur la date
        /// (cf statuses) – précise la contrainte de date sans imposer d'affectation de rangement dans un créneau.
        /// </summary>
        public short PickupContractualDateCondition { get; set; }

        /// <summary>
        /// Cette valeur indique si une fenêtre de créneaux est exigée, pour deux créneaux quelque soit le cas
        /// </summary>
        public bool? HavePickupTimeSlot { get; set; }

        /// <summary>
        /// (e.g. "2015-06-11T14:05:03.347" hors fuseau), dernier jour pour la réalisation de l'enlèvement
        /// </summary>
        public DateTime? PickupContractualEndLocalDateTime { get; set; }

        /// <summary>
        /// Cf statuses
        /// </summary>
        public short PickupContractualEndDateCondition { get; set; }

        /// <summary>
        /// Date et heure de début du premier créneau de rendez-vous au domicile (onglet optionnel) ou si le service
        /// intègre la livraison directe en magasin de retrait. (e.g. "2015-06-11T14:05:03.347" hors fuseau). <br/>
        /// Toujours en local pickup.
        /// </summary>
        public DateTime? PickupSlot1RendezVousLocalDateTime { get; set; }

        /// <summary>
        /// Date et heure de début du second créneau de rendez-vous au domicile (onglet optionnel) ou si le service
        /// intègre la livraison directe en magasin de retrait. (e.g. "2015-06-11T14:05:03.347" hors fuseau). <br/>
        /// Toujours en local pickup.
        /// </summary>
        public DateTime? PickupSlot2RendezVousLocalDateTime { get; set; }

        /// <summary>
        /// Heure de début d’arrivée sur le site pour l’enlèvement (lieu de chargement). <br/>
        /// Toujours en local pickup.
        /// </summary>
        public DateTime? PickupRealizedOnSiteArrivalLocalDateTime { get; set; }

        /// <summary>
        /// Heure de début d’enlèvement si visualisable sur le terminal. <br/>
        /// Toujours en local pickup.
        /// </summary>
        public DateTime? PickupRealizedLoadingStartLocalDateTime { get; set; }

        /// <summary>
        /// Heure de fin d’enlèvement si visualisable sur le terminal. <br/>
        /// Toujours en local pickup.
        /// </summary>
        public DateTime? PickupRealizedLoadingEndLocalDateTime { get; set; }

        /// <summary>
        /// Heure de validation de l’enlèvement. <br/>
        /// Toujours en local pickup.
        /// </summary>
        public DateTime? PickupRealizedLocalDateTime { get; set; }

        /// <summary>
        /// Si Prestashop ne fournit pas de contrainte, cette valeur est nullement, cela peut être soit une date (01/03/2016),
        /// ou un filtrage demi-journée (ex. 01/03/2015 matin).
        /// </summary>
        public DateTime? DeliveryContractualLocalDateTime { get; set; }

        /// <summary>
        /// 0 : date exacte, 1 : la veille, 16 : avant, 9 : matin, Pas de mention spécifique de l'heure si sur la date
        /// (cf statuses) – précise la contrainte de date sans imposer d'affectation de rangement dans un créneau.
        /// </summary>
        public short DeliveryContractualDateCondition { get; set; }

        /// <summary>
        /// Cette valeur indique si une fenêtre de créneaux est exigée, pour deux créneaux quelque soit le cas
        /// </summary>
        public bool? HaveDeliveryTimeSlot { get; set; }

        /// <summary>
        /// (e.g. "2015-06-11T14:05:03.347" hors fuseau), dernier jour pour la réalisation de la livraison
        /// </summary>
        public DateTime? DeliveryContractualEndLocalDateTime { get; set; }

        /// <summary>
        /// Cf statuses
        /// </summary>
        public short DeliveryContractualEndDateCondition { get; set; }

        /// <summary>
        /// Date et heure de début du premier créneau de rendez-vous au domicile (onglet optionnel) ou si le service
        /// intègre la livraison directe en magasin de retrait. <br />
        /// ATTENTION : en dispatch-user, ces valeurs seront systématiquement transmises dans le fuseau de prise de
        /// RDV pour la livraison du point de départ actuel du transport).
        /// </summary>
        public DateTime? DeliverySlot1RendezVousLocalDateTime { get; set; }

        /// <summary>
        /// Date et heure de début du second créneau de rendez-vous au domicile (onglet optionnel) ou si le service
        /// intègre la livraison directe en magasin de retrait.<br />
        /// ATTENTION : en dispatch-user, ces valeurs seront systématiquement transmises dans le fuseau de prise de
        /// RDV pour la livraison du point de départ actuel du transport).
        /// </summary>
        public DateTime? DeliverySlot2RendezVousLocalDateTime { get; set; }

        /// <summary>
        /// Heure d’arrivée sur le site pour la livraison (lieu de déchargement).
        /// </summary>
        public DateTime? DeliveryRealizedOnSiteArrivalLocalDateTime { get; set; }

        /// <summary>
        /// Heure début de livraison si visualisable sur le terminal.<br />
        /// Toujours en local pickup
        /// </summary>
        public DateTime? DeliveryRealizedUnloadingStartLocalDateTime { get; set; }

        /// <summary>
        /// Heure de fin de livraison si visualisable sur le terminal.<br />
        /// Toujours en local pickup
        /// </summary>
        public DateTime? DeliveryRealizedUnloadingEndLocalDateTime { get; set; }

        /// <summary>
        /// Heure de validation de la livraison.<br />
        /// Toujours en local pickup
        /// </summary>
        public DateTime? DeliveryRealizedLocalDateTime { get; set; }

        /// <summary>
        /// Cette valeur indique si l’une au moins des plages de RDV enlèvement / livraison du transport sont
        /// renseignés
        /// </summary>
        public bool HaveRendezVous { get; set; }

        /// <summary>
        /// Enlèvement
        /// </summary>
        public TransportStepV1Dto PickupStep { get; set; }

        /// <summary>
        /// Livraison
        /// </summary>
        public TransportStepV1Dto DeliveryStep { get; set; }

        /// <summary>
        /// Colisage demandé (qu’il correspond ou non à la prestation)
        /// </summary>
        public TransportPackingV1Dto Packing { get; set; }

        /// <summary>
        /// Références du transport
        /// </summary>
        public ICollection<TransportReferenceV1Dto> References { get; set; }

        /// <summary>
        /// Commentaire(s) de l’envoyeur
        /// </summary>
        public ICollection<TransportCommentV1Dto> Comments { get; set; }

        /// <summary>
        /// Contre-remboursement demandé pour la livraison
        /// </summary>
        public TransportCashOnDeliveryV1Dto CashOnDelivery { get; set; }

        /// <summary>
        /// Kilomètres prévus.
        /// </summary>
        public decimal? DistanceKm { get; set; }
    }
}
