/*
 * Sources an iterator can walk over, numbered implicitly from NonDefini at 0 and grouped as
 * editable items, standard iterators, database lookups and mobile caches. Because no member after
 * NonDefini has an explicit number, inserting or reordering a member shifts every later value,
 * which matters wherever these numbers are stored or exchanged rather than the names.
 */
namespace TorreRix.Engine
{
    public enum IterateurSourceEnum
    {
        NonDefini,

        // Iterateurs des éléments "modifiables"
        SousEtat,
        RaccourcisSousEtat,
        EvenementsTDS,
        ValeursTDS,
        DeclaratifsTDS,
        Absences,
        Ordres,
        TousLesOrdres,
        DetailOrdres,
        ReferencesColis,
        Adresses,
        AdressesDuPuits,
		/// <summary>
		/// DataSource is 13, closing the editable group; the standard group that follows starts at
		/// 14 with DerniereEntite.
		/// </summary>
		DataSource,
		
        // Iterateurs standards
        DerniereEntite,
        DerniereMission,
        DernierColis,
        HistoriqueOrdre,
        EtatHistoriqueColis,
        Colis,
        ParametresEDI,
        TypesEvenementTDS,
        FichierUtf8,
        FichierCsvAvecEntete,
        FichierCsvSansEntete,
        ColisACetteAdresse,
        FichierMission,
        MessagePredefini,
        EvenementsTDSCommutables,
        OrdresScanAQuai,
        PointsDePassageTrackes,
        TousLesPointsDePassage,
        Anomalies,
        Litiges,
        TousLesColis,
        ToutesLesNaturesColis,
        SyntheseColis,
        SyntheseUtilisationGps,
        TypesVehiculeDisponibles,
        DonneesPersonnelles,
        BordereauxOrdre,
        OrdresDispatchWeb,

        // Iterateurs des rapprochements avec la base
        ConsignesACetteAdresse,
        /// <summary>
        /// The database lookup group starts at 42 with ConsignesACetteAdresse, so
        /// FamilleDePointInteret is 43.
        /// </summary>
        FamilleDePointInteret,
        DernierePosition,
        DernierePositionBrute,
        PlanningRendezVous,
        OffresPlanningRendezVous,
        ColonnesPlanningTransports,
        ColonnesPlanningTransportsEnApprobation,
        ReservationsPlanningRendezVous,
        PrestationsDuClient,
        AdresseParDefautDonneurOrdre,
        Clients,
        TagsClient,
        TousLesTagsClient,
        ColisTraites,
        OrdresTraites,
        ClientsDonneurOrdre,
        ToutesLesAdressesDonneurOrdre,
        ResultatModuleHoraire,

        // Iterateurs des caches Dispatch Mobile
        AddressesClientEnCache,
        /// <summary>
        /// The mobile cache group starts at 61 with AddressesClientEnCache, making this member 62.
        /// </summary>
        NaturesColisDuClient,
        CalendrierMoisCourant,
        CalendrierSemaineCourante,
        TousLesBordereaux,
        ComptesUtilisateur,
        AdressesFavoritesDuClient,
        Vehicules,
        DocumentsVehicules,

        /// <summary>
        /// Members from here on carry no group comment; ShipmentReports is 70 and the last,
        /// DailyStatistics, is 75.
        /// </summary>
        ShipmentReports,
        TransportDtoList,

        PackageDtoList,

        CustomParameterConfiguration,

        LastPackageDto,
        
        DailyStatistics,
    }
}
