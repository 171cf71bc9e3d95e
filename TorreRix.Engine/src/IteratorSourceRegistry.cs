using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using System.Collections.Generic;
using System.Linq;
using static TorreRix.Engine.Extension;

/// <summary>
/// Maps each iterator source to a factory that yields the list a workflow iterates over. Every
/// factory takes the same four arguments, even when it ignores some of them, so all entries fit one
/// delegate type.
/// </summary>
static partial class IteratorSourceRegistry
{
    /// <summary>
    /// auto picks the source: true reads the context's automatic data, false reads the top of
    /// wfc.Piler. selector can narrow the result (only document type is used here), and destination
    /// is part of the signature for every factory.
    /// </summary>
    internal delegate WorkflowResponse<List<object>> SourceResponseFactory(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination);

    /// <summary>
    /// Keyed by enum. A duplicate key in this initializer throws when the type initializes, which
    /// makes the whole registry unusable. A source with no entry here has no factory.
    /// </summary>
    static readonly IDictionary<IterateurSourceEnum, SourceResponseFactory> workflowGetter
        = new Dictionary<IterateurSourceEnum, SourceResponseFactory>
        {
            { IterateurSourceEnum.DerniereEntite,                           (auto, wfc, selector, destination) => Items(wfc.LastActEntity) },
#if OTHER_VERSION // source data this version does not hold (see notes/engine-core-3.md)
            { IterateurSourceEnum.CustomParameterConfiguration,             (auto, wfc, selector, destination) => wfc.CustomParametersConfiguration },
            { IterateurSourceEnum.PointsDePassageTrackes,                   (auto, wfc, selector, destination) => wfc.PointsDePassageTrackes.ToList<object>() },
#endif
            { IterateurSourceEnum.TousLesPointsDePassage,                   (auto, wfc, selector, destination) => Items(Cache(wfc)?.PointDePassages) },
#if OTHER_VERSION // source data this version does not hold (see notes/engine-core-3.md)
            { IterateurSourceEnum.OrdresScanAQuai,                          GetOrdresScanAQuai },
#endif
            { IterateurSourceEnum.TypesEvenementTDS,                        (auto, wfc, selector, destination) => Items(Cache(wfc)?.TypesDeDeclarationTempsDeService) },
#if OTHER_VERSION // source data this version does not hold (see notes/engine-core-3.md)
            { IterateurSourceEnum.EvenementsTDS,                            (auto, wfc, selector, destination) => wfc.EvenementsTDS.ToList<object>() },
            { IterateurSourceEnum.EvenementsTDSCommutables,                 (auto, wfc, selector, destination) => wfc.EvenementsTDSCommutables.ToList<object>() },
            { IterateurSourceEnum.ValeursTDS,                               (auto, wfc, selector, destination) => wfc.ValeursTDS.ToList<object>() },
#endif
            { IterateurSourceEnum.DeclaratifsTDS,                           (auto, wfc, selector, destination) => Items(Cache(wfc)?.DeclarationsTempsDeService) },
            { IterateurSourceEnum.Absences,                                 (auto, wfc, selector, destination) => Items(Cache(wfc)?.AbsenceList) },
            { IterateurSourceEnum.Anomalies,                                (auto, wfc, selector, destination) => Items(Cache(wfc)?.AnomalyList) },
            { IterateurSourceEnum.Litiges,                                  (auto, wfc, selector, destination) => Items(Cache(wfc)?.DisputeList) },
            { IterateurSourceEnum.SousEtat,                                 (auto, wfc, selector, destination) => Items(Cache(wfc)?.SubstateList) },
            { IterateurSourceEnum.EtatHistoriqueColis,                      (auto, wfc, selector, destination) => Items(Cache(wfc)?.PackageStateList) },
#if OTHER_VERSION // source data this version does not hold (see notes/engine-core-3.md)
            { IterateurSourceEnum.RaccourcisSousEtat,                       (auto, wfc, selector, destination) => wfc.RaccourcisSousEtat.ToList<object>() },
#endif
            { IterateurSourceEnum.Ordres,                                   GetOrdres },
            { IterateurSourceEnum.TousLesOrdres,                            GetTousLesOrdres },
#if OTHER_VERSION // source data this version does not hold (see notes/engine-core-3.md)
            { IterateurSourceEnum.TransportDtoList,                         (auto, wfc, selector, destination) => GetAutoPackageDtoList(auto, wfc) },
            { IterateurSourceEnum.DetailOrdres,                             GetDetailOrdres },
            { IterateurSourceEnum.ParametresEDI,                            (auto, wfc, selector, destination) => wfc.ParametresEDI.ToList() },
#endif
            { IterateurSourceEnum.Colis,                                    GetColis },
#if OTHER_VERSION // source data this version does not hold (see notes/engine-core-3.md)
            { IterateurSourceEnum.PackageDtoList,                           GetPackageDtoList },
#endif
            { IterateurSourceEnum.TousLesColis,                             (auto, wfc, selector, destination) => Items(Cache(wfc)?.Ordres?.Values.Where(m => m.Packages != null).SelectMany(m => m.Packages)) },
#if OTHER_VERSION // source data this version does not hold (see notes/engine-core-3.md)
            { IterateurSourceEnum.ColisACetteAdresse,                       GetColisACetteAdresse },
            { IterateurSourceEnum.HistoriqueOrdre,                          (auto, wfc, selector, destination) => wfc.HistoriqueOrdre.ToList<object>() },
            { IterateurSourceEnum.ReferencesColis,                          (auto, wfc, selector, destination) => wfc.ReferencesColis.ToList<object>() },
            { IterateurSourceEnum.MessagePredefini,                         (auto, wfc, selector, destination) => wfc.MessagePredefini.ToList<object>() },
#endif
            { IterateurSourceEnum.FichierMission,                           GetFichierMission },
            { IterateurSourceEnum.Adresses,                                 (auto, wfc, selector, destination) => Items(Entities(wfc)?.Addresses) },
#if OTHER_VERSION // source data this version does not hold (see notes/engine-core-3.md)
            { IterateurSourceEnum.AdressesDuPuits,                          (auto, wfc, selector, destination) => wfc.LocationsDuPuits.ToList<object>() },
#endif
            { IterateurSourceEnum.DerniereMission,                          GetDerniereMission },
#if OTHER_VERSION // source data this version does not hold (see notes/engine-core-3.md)
            { IterateurSourceEnum.LastPackageDto,                           GetLastPackageDto },
#endif
            { IterateurSourceEnum.DernierColis,                             GetDernierColis },
            { IterateurSourceEnum.ToutesLesNaturesColis,                    (auto, wfc, selector, destination) => Items(Cache(wfc)?.NaturesColis?.Values) },
#if OTHER_VERSION // source data this version does not hold (see notes/engine-core-3.md)
            { IterateurSourceEnum.NaturesColisDuClient,                     (auto, wfc, selector, destination) => wfc.NaturesColisDuClient.ToList<object>() },
            { IterateurSourceEnum.SyntheseColis,                            GetSyntheseColis },
            { IterateurSourceEnum.SyntheseUtilisationGps,                   GetSyntheseUtilisationGps },
#endif
            { IterateurSourceEnum.TypesVehiculeDisponibles,                 (auto, wfc, selector, destination) => Items(Cache(wfc)?.TypesDeVehiculeDisponibles) },
            { IterateurSourceEnum.DonneesPersonnelles,                      (auto, wfc, selector, destination) => Items(Cache(wfc)?.DonneesPersonnelles) },
            { IterateurSourceEnum.BordereauxOrdre,                          GetBordereauxOrdre },
#if OTHER_VERSION // source data this version does not hold (see notes/engine-core-3.md)
            { IterateurSourceEnum.OrdresDispatchWeb,                        GetOrdresDispatchWeb },
            { IterateurSourceEnum.ConsignesACetteAdresse,                   GetConsignesACetteAdresse },
#endif
            { IterateurSourceEnum.FamilleDePointInteret,                    (auto, wfc, selector, destination) => Items(Orderer(wfc, destination)?.PointsOfInterest?.Values) },
            { IterateurSourceEnum.DernierePosition,                         GetDernierePosition },
#if OTHER_VERSION // source data this version does not hold (see notes/engine-core-3.md)
            { IterateurSourceEnum.DernierePositionBrute,                    (auto, wfc, selector, destination) => wfc.RawCurrentPosition.ToList<object>() },
            { IterateurSourceEnum.PlanningRendezVous,                       GetPlanningRendezVous },
            { IterateurSourceEnum.OffresPlanningRendezVous,                 GetOffresPlanningRendezVous },
#endif
            { IterateurSourceEnum.ColonnesPlanningTransports,               (auto, wfc, selector, destination) => Items(Orderer(wfc, destination)?.DefaultPlanningColumns) },
            { IterateurSourceEnum.ColonnesPlanningTransportsEnApprobation,  (auto, wfc, selector, destination) => Items(Orderer(wfc, destination)?.PendingApprovalPlanningColumns) },
#if OTHER_VERSION // source data this version does not hold (see notes/engine-core-3.md)
            { IterateurSourceEnum.ReservationsPlanningRendezVous,           (auto, wfc, selector, destination) => wfc.ReservationsPlanningRendezVous.ToList<object>() },
            { IterateurSourceEnum.PrestationsDuClient,                      (auto, wfc, selector, destination) => wfc.PrestationsDuClient.ToList<object>() },
            { IterateurSourceEnum.AdresseParDefautDonneurOrdre,             (auto, wfc, selector, destination) => wfc.AdresseParDefautDonneurOrdre.ToList<object>() },
#endif
            { IterateurSourceEnum.Clients,                                  (auto, wfc, selector, destination) => Items((object)Orderer(wfc, destination)?.Customers?.Values ?? Cache(wfc)?.Clients?.Values) },
#if OTHER_VERSION // source data this version does not hold (see notes/engine-core-3.md)
            { IterateurSourceEnum.TagsClient,                               (auto, wfc, selector, destination) => wfc.TagsClient.ToList<object>() },
            { IterateurSourceEnum.TousLesTagsClient,                        (auto, wfc, selector, destination) => wfc.TousLesTagsClient.ToList<object>() },
            { IterateurSourceEnum.ColisTraites,                             (auto, wfc, selector, destination) => wfc.ColisTraites.ToList<object>() },
            { IterateurSourceEnum.OrdresTraites,                            (auto, wfc, selector, destination) => wfc.OrdresTraites.ToList<object>() },
            { IterateurSourceEnum.ClientsDonneurOrdre,                      GetClientDonneurOrdre },
            { IterateurSourceEnum.ToutesLesAdressesDonneurOrdre,            GetAdressesDonneurOrdre },
            { IterateurSourceEnum.ResultatModuleHoraire,                    (auto, wfc, selector, destination) => wfc.ResultatModuleHoraire.ToList<object>() },
            { IterateurSourceEnum.AddressesClientEnCache,                   (auto, wfc, selector, destination) => wfc.CachedLocation.ToList<object>() },
            { IterateurSourceEnum.TousLesBordereaux,                        (auto, wfc, selector, destination) => wfc.TousLesBordereaux.ToList<object>() },
            { IterateurSourceEnum.CalendrierMoisCourant,                    (auto, wfc, selector, destination) => wfc.CalendrierMoisCourant.ToList<object>() },
            { IterateurSourceEnum.CalendrierSemaineCourante,                (auto, wfc, selector, destination) => wfc.CalendrierSemaineCourante.ToList<object>() },
            { IterateurSourceEnum.ComptesUtilisateur,                       (auto, wfc, selector, destination) => wfc.ComptesUtilisateur.ToList<object>() },
            { IterateurSourceEnum.AdressesFavoritesDuClient,                (auto, wfc, selector, destination) => wfc.AdressesFavoritesDuClient.ToList<object>() },
#endif
            { IterateurSourceEnum.Vehicules,                                (auto, wfc, selector, destination) => Items(Cache(wfc)?.Vehicles) },
            { IterateurSourceEnum.DocumentsVehicules,                       GetDocumentsVehicules },
#if OTHER_VERSION // source data this version does not hold (see notes/engine-core-3.md)
            { IterateurSourceEnum.ShipmentReports,		                    (auto, wfc, selector, destination) => wfc.ShipmentReports.ToList<object>() },
            { IterateurSourceEnum.DailyStatistics,		                    (auto, wfc, selector, destination) => wfc.DailyStatistics.ToList<object>() }
#endif
        };

    /// <summary>
    /// Shared by every workflow because they are static. Nothing shown in this class reads or
    /// writes them.
    /// </summary>
    private static readonly FlowDictionary<string, List<object>> callProcedureParameters = new FlowDictionary<string, List<object>>();
    private static readonly FlowDictionary<string, List<object>> launchProcedureParameters = new FlowDictionary<string, List<object>>();

    #region private functions

#if OTHER_VERSION
    private static WorkflowResponse<List<object>> GetOrdresScanAQuai(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.OrdresScanAQuai.ToList<object>();
    }
#endif

    private static WorkflowResponse<List<object>> GetOrdres(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return Items(Entities(wfc)?.Missions);
    }

    private static WorkflowResponse<List<object>> GetTousLesOrdres(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return Items(Cache(wfc)?.Ordres?.Values);
    }

#if OTHER_VERSION
    /// <summary>
    /// With auto false, the top of Piler must be a sequence of PackageDto lists. The lists are
    /// flattened into one, so two lists of 2 and 3 give 5 items.
    /// </summary>
    private static WorkflowResponse<List<object>> GetAutoPackageDtoList(bool auto, WorkflowContext wfc)
    {
        // SelectMany flattens the nested lists so each package becomes its own item.
        return auto ? wfc.AutoPackageDtoList.ToList<object>() : wfc.Piler.GetTop<List<RouteManagement.API.Domain.Entities.PackageDto>>().SelectMany(x => x).ToList<object>();
    }
#endif

#if OTHER_VERSION
    private static WorkflowResponse<List<object>> GetDetailOrdres(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.DetailOrdres.ToList<object>();
    }
#endif

    private static WorkflowResponse<List<object>> GetColis(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        // The same flattening as for PackageDto: with auto false, the Package lists on top of
        // Piler are merged into one flat list.
        return Items(Entities(wfc)?.Packages);
    }

#if OTHER_VERSION
    /// <summary>
    /// Accepts two shapes on top of Piler: a Package list, which is turned into entities, or a
    /// single Transport, which is wrapped as a one-item list. Any other value, null included, gives
    /// an empty list, never null.
    /// </summary>
    private static WorkflowResponse<List<object>> GetPackageDtoList(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        object p = wfc.Piler.GetTop<object>();
        List<Package> listePackage = p as List<Package>;
        // A null from GetEntities becomes an empty list, so callers never iterate over null.
        if (listePackage != null)
            return listePackage.GetEntities(ToList<object>) ?? new List<object>();
        // A single Transport becomes a one-element list so it can be iterated like the list case.
        if (p is Transport t)
            return ToList<object>(new object[] { t });
        return new List<object>();
    }
#endif

#if OTHER_VERSION
    private static WorkflowResponse<List<object>> GetColisACetteAdresse(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.PackageByAddress.ToList<object>();
    }
#endif

    private static WorkflowResponse<List<object>> GetFichierMission(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return Items(Cache(wfc)?.MissionFiles?.Get(CurrentMissionId(wfc)));
    }

    private static WorkflowResponse<List<object>> GetDerniereMission(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return Items(Entities(wfc)?.Missions?.LastOrDefault());
    }

#if OTHER_VERSION
    private static WorkflowResponse<List<object>> GetLastPackageDto(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.LastPackageDto.ToList<object>();
    }
#endif

    private static WorkflowResponse<List<object>> GetDernierColis(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return Items(Entities(wfc)?.Packages?.LastOrDefault());
    }

#if OTHER_VERSION
    private static WorkflowResponse<List<object>> GetSyntheseColis(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.SynthesePackages.ToList<object>();
    }
#endif

#if OTHER_VERSION
    private static WorkflowResponse<List<object>> GetSyntheseUtilisationGps(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.SyntheseUtilisationGps.ToList<object>();
    }
#endif

    private static WorkflowResponse<List<object>> GetBordereauxOrdre(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return Items(MobileDispatchHelpers.GetDriverContext(wfc)?.BordereauxMission?.Get(CurrentMissionId(wfc)));
    }

#if OTHER_VERSION
    private static WorkflowResponse<List<object>> GetOrdresDispatchWeb(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.SearchResultPacketsOrders.ToList<object>();
    }
#endif

#if OTHER_VERSION
    private static WorkflowResponse<List<object>> GetConsignesACetteAdresse(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.ConsigneACetteAdresse.ToList<object>();
    }
#endif

    private static WorkflowResponse<List<object>> GetDernierePosition(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return Items(wfc.GetGpsController()?.GetLastPosition());
    }

#if OTHER_VERSION
    private static WorkflowResponse<List<object>> GetPlanningRendezVous(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.PlanningRendezVous.ToList<object>();
    }
#endif

#if OTHER_VERSION
    private static WorkflowResponse<List<object>> GetOffresPlanningRendezVous(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.OffresPlanningRendezVous.ToList<object>();
    }
#endif

#if OTHER_VERSION
    private static WorkflowResponse<List<object>> GetClientDonneurOrdre(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.ClientDonneurOrdre.ToList<object>();
    }
#endif

#if OTHER_VERSION
    private static WorkflowResponse<List<object>> GetAdressesDonneurOrdre(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.DonneurOrdreLocations.ToList<object>();
    }
#endif

    /// <summary>
    /// The selector filters only when it is a TypeDocumentEnum. A null or any other type returns
    /// every vehicle document.
    /// </summary>
    private static WorkflowResponse<List<object>> GetDocumentsVehicules(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
#if OTHER_VERSION // TypeDocumentEnum exists nowhere (VehicleDocument carries a TypeCode string): no selector filter
        if (selector is TypeDocumentEnum type)
            return wfc.DocumentsVehicules.Where(c => c.TypeDocument == type).ToList<object>();
#endif
        return Items(Cache(wfc)?.VehiclesDocuments?.Values.Where(d => d != null).SelectMany(d => d));
    }


    #endregion

}
