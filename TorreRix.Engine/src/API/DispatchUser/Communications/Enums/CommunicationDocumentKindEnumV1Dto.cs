/*
 * Short-backed catalogue of communication document kinds grouped by numeric range: 1 to 17
 * mission, 100s invoicing, 200s e-commerce, 300s mobile, 400 attachments, 500 and 600 third-party
 * modules, 1000s system reports, with Unknown at 0.
 */
namespace TorreRix.Engine.API.DispatchUser.Communications.Enums
{
    public enum CommunicationDocumentKindEnumV1Dto : short
    {
        Unknown = 0,

        #region Mission

        PriseEnChargeSaisie = 1,
        PriseEnChargeAttribution = 2,
        Enlevement = 3,
        Livraison = 4,
        LivraisonALaTerminaison = 5,
        AnnonceRetardPointDePassage = 6,
        RendezVous = 7,
        Devis = 8,
        AffretementAttribution = 9,
        AnnonceChargementAttribution = 10,
        AnnonceLivraisonAttribution = 11,
        SousEtat = 12,
        EtiquetteTransport = 13,
        LettreDeVoiture = 14,
		PrevenirContactLivraisonQuandEnlevement = 15,
        /// <summary>
        /// These two names also exist in EmailTypeEnumV1Dto, but with values 1 and 2 there, so a
        /// plain numeric cast between the two enums would not map them onto each other.
        /// </summary>
        SubcontractorCallForTenderOnQuotation = 16,
        SubcontractorCallForTenderOnMission = 17,

        #endregion

        #region Facturation

        FactureClient = 100,
        RelanceFacturationClient = 101,
        GrandLivreDesComptes = 102,

        #endregion

        #region E-Commerce

        ECommerceDevis = 200,
        ECommerceConfirmationCommande = 201,
        EcommerceEchecPaiement = 202,
        LoginDonneurOrdre = 203,
        AlerteExploitantNouvelleMissionWeb = 204,
        MissionEnAttenteApprobation = 205,
        MissionApprouvee = 206,
        TrackId = 207,
        CommandeCarnetBons = 208,
        DispatchWebServerMessage = 209,
        DemandeApprobationDevis = 210,
        ValidationApprobationDevis = 211,
        ApprovalRejected = 212,
        DispatchWebUserCreation = 213,
        ResetOrdererPassword = 214,
        ResetOrdererPasswordSuccess = 215,

        #endregion

        #region Dispatch Mobile

        DispatchMobileMessageConducteur = 300,
        DMobileLogin = 301,
        DMobileConfiguration = 302,

        #endregion

        #region Gestion des pièces jointes

        FichiersJointsMission = 400,

        #endregion

        #region Modules tiers

        RelanceDocumentsTiers = 500,
        /// <summary>
        /// Geofencing sits alone at 600 inside the third-party block.
        /// </summary>
        Geofencing = 600,

        #endregion

        #region Dispatch

        LogsDispatch = 1000,
        LogsMemoire = 1001,
        RapportErreurImpression = 1002,
        RapportErreurModule = 1003,
        RapportMaintenanceBDD = 1004,
        EDIDivers = 1005,
        EmailDeTest = 1006,
        SmsDeTest = 1007,
        FaxDeTest = 1008,
        AlerteErreurD2D = 1009,
        /// <summary>
        /// RapportEdiBuilder jumps to 1100 and the update kind to 1200, leaving gaps after the 1000
        /// to 1009 run.
        /// </summary>
        RapportEdiBuilder = 1100,
        ModuledDispatchUpdate = 1200,

        #endregion

        #region Officier de change

        /// <summary>
        /// Value 1201 directly follows 1200, so the exchange-rate kind sits just past the update
        /// kind rather than in its own hundred.
        /// </summary>
        MiseAjourTauxDeChange = 1201,

        #endregion
    }
}
