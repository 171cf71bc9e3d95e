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
static class IteratorSourceRegistry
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
            { IterateurSourceEnum.DerniereEntite,                           (auto, wfc, selector, destination) => auto ? wfc.LastEntity.ToList<object>():wfc.Piler.GetTop<object>().ToList<object>() },
            { IterateurSourceEnum.CustomParameterConfiguration,             (auto, wfc, selector, destination) => wfc.CustomParametersConfiguration },
            { IterateurSourceEnum.PointsDePassageTrackes,                   (auto, wfc, selector, destination) => wfc.PointsDePassageTrackes.ToList<object>() },
            { IterateurSourceEnum.TousLesPointsDePassage,                   (auto, wfc, selector, destination) => wfc.AllPointsDePassage.ToList<object>() },
            { IterateurSourceEnum.OrdresScanAQuai,                          GetOrdresScanAQuai },
            { IterateurSourceEnum.TypesEvenementTDS,                        (auto, wfc, selector, destination) => wfc.TypeEvenementTDS.ToList<object>() },
            { IterateurSourceEnum.EvenementsTDS,                            (auto, wfc, selector, destination) => wfc.EvenementsTDS.ToList<object>() },
            { IterateurSourceEnum.EvenementsTDSCommutables,                 (auto, wfc, selector, destination) => wfc.EvenementsTDSCommutables.ToList<object>() },
            { IterateurSourceEnum.ValeursTDS,                               (auto, wfc, selector, destination) => wfc.ValeursTDS.ToList<object>() },
            { IterateurSourceEnum.DeclaratifsTDS,                           (auto, wfc, selector, destination) => wfc.DeclaratifsTDS.ToList<object>() },
            { IterateurSourceEnum.Absences,                                 (auto, wfc, selector, destination) => wfc.Absences.ToList<object>() },
            { IterateurSourceEnum.Anomalies,                                (auto, wfc, selector, destination) => wfc.Anomalies.ToList<object>() },
            { IterateurSourceEnum.Litiges,                                  (auto, wfc, selector, destination) => wfc.Litiges.ToList<object>() },
            { IterateurSourceEnum.SousEtat,                                 (auto, wfc, selector, destination) => wfc.SousEtat.ToList<object>() },
            { IterateurSourceEnum.EtatHistoriqueColis,                      (auto, wfc, selector, destination) => wfc.EtatHistoriqueColis.ToList<object>() },
            { IterateurSourceEnum.RaccourcisSousEtat,                       (auto, wfc, selector, destination) => wfc.RaccourcisSousEtat.ToList<object>() },
            { IterateurSourceEnum.Ordres,                                   GetOrdres },
            { IterateurSourceEnum.TousLesOrdres,                            GetTousLesOrdres },
            { IterateurSourceEnum.TransportDtoList,                         (auto, wfc, selector, destination) => GetAutoPackageDtoList(auto, wfc) },
            { IterateurSourceEnum.DetailOrdres,                             GetDetailOrdres },
            { IterateurSourceEnum.ParametresEDI,                            (auto, wfc, selector, destination) => wfc.ParametresEDI.ToList() },
            { IterateurSourceEnum.Colis,                                    GetColis },
            { IterateurSourceEnum.PackageDtoList,                           GetPackageDtoList },
            { IterateurSourceEnum.TousLesColis,                             (auto, wfc, selector, destination) => wfc.AllPackages.ToList<object>() },
            { IterateurSourceEnum.ColisACetteAdresse,                       GetColisACetteAdresse },
            { IterateurSourceEnum.HistoriqueOrdre,                          (auto, wfc, selector, destination) => wfc.HistoriqueOrdre.ToList<object>() },
            { IterateurSourceEnum.ReferencesColis,                          (auto, wfc, selector, destination) => wfc.ReferencesColis.ToList<object>() },
            { IterateurSourceEnum.MessagePredefini,                         (auto, wfc, selector, destination) => wfc.MessagePredefini.ToList<object>() },
            { IterateurSourceEnum.FichierMission,                           GetFichierMission },
            { IterateurSourceEnum.Adresses,                                 (auto, wfc, selector, destination) => wfc.Locations.ToList<object>() },
            { IterateurSourceEnum.AdressesDuPuits,                          (auto, wfc, selector, destination) => wfc.LocationsDuPuits.ToList<object>() },
            { IterateurSourceEnum.DerniereMission,                          GetDerniereMission },
            { IterateurSourceEnum.LastPackageDto,                           GetLastPackageDto },
            { IterateurSourceEnum.DernierColis,                             GetDernierColis },
            { IterateurSourceEnum.ToutesLesNaturesColis,                    (auto, wfc, selector, destination) => wfc.ToutesLesNaturesColis.ToList<object>() },
            { IterateurSourceEnum.NaturesColisDuClient,                     (auto, wfc, selector, destination) => wfc.NaturesColisDuClient.ToList<object>() },
            { IterateurSourceEnum.SyntheseColis,                            GetSyntheseColis },
            { IterateurSourceEnum.SyntheseUtilisationGps,                   GetSyntheseUtilisationGps },
            { IterateurSourceEnum.TypesVehiculeDisponibles,                 (auto, wfc, selector, destination) => wfc.TypesVehiculeDisponibles.ToList<object>() },
            { IterateurSourceEnum.DonneesPersonnelles,                      (auto, wfc, selector, destination) => wfc.DonneesPersonnelles.ToList<object>() },
            { IterateurSourceEnum.BordereauxOrdre,                          GetBordereauxOrdre },
            { IterateurSourceEnum.OrdresDispatchWeb,                        GetOrdresDispatchWeb },
            { IterateurSourceEnum.ConsignesACetteAdresse,                   GetConsignesACetteAdresse },
            { IterateurSourceEnum.FamilleDePointInteret,                    (auto, wfc, selector, destination) => wfc.Services.ToList<object>() },
            { IterateurSourceEnum.DernierePosition,                         GetDernierePosition },
            { IterateurSourceEnum.DernierePositionBrute,                    (auto, wfc, selector, destination) => wfc.RawCurrentPosition.ToList<object>() },
            { IterateurSourceEnum.PlanningRendezVous,                       GetPlanningRendezVous },
            { IterateurSourceEnum.OffresPlanningRendezVous,                 GetOffresPlanningRendezVous },
            { IterateurSourceEnum.ColonnesPlanningTransports,               (auto, wfc, selector, destination) => wfc.ColonnesPlanningTransports.ToList<object>() },
            { IterateurSourceEnum.ColonnesPlanningTransportsEnApprobation,  (auto, wfc, selector, destination) => wfc.ColonnesPlanningTransportsEnApprobation.ToList<object>() },
            { IterateurSourceEnum.ReservationsPlanningRendezVous,           (auto, wfc, selector, destination) => wfc.ReservationsPlanningRendezVous.ToList<object>() },
            { IterateurSourceEnum.PrestationsDuClient,                      (auto, wfc, selector, destination) => wfc.PrestationsDuClient.ToList<object>() },
            { IterateurSourceEnum.AdresseParDefautDonneurOrdre,             (auto, wfc, selector, destination) => wfc.AdresseParDefautDonneurOrdre.ToList<object>() },
            { IterateurSourceEnum.Clients,                                  (auto, wfc, selector, destination) => wfc.Clients.ToList<object>() },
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
            { IterateurSourceEnum.Vehicules,                                (auto, wfc, selector, destination) => wfc.Vehicules.ToList<object>() },
            { IterateurSourceEnum.DocumentsVehicules,                       GetDocumentsVehicules },
            { IterateurSourceEnum.ShipmentReports,		                    (auto, wfc, selector, destination) => wfc.ShipmentReports.ToList<object>() },
            { IterateurSourceEnum.DailyStatistics,		                    (auto, wfc, selector, destination) => wfc.DailyStatistics.ToList<object>() }
        };

    /// <summary>
    /// Shared by every workflow because they are static. Nothing shown in this class reads or
    /// writes them.
    /// </summary>
    private static readonly FlowDictionary<string, List<object>> callProcedureParameters = new FlowDictionary<string, List<object>>();
    private static readonly FlowDictionary<string, List<object>> launchProcedureParameters = new FlowDictionary<string, List<object>>();

    #region private functions

    private static WorkflowResponse<List<object>> GetOrdresScanAQuai(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.OrdresScanAQuai.ToList<object>();
    }

    private static WorkflowResponse<List<object>> GetOrdres(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.Ordres.ToList<object>();
    }

    private static WorkflowResponse<List<object>> GetTousLesOrdres(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.TousLesOrdres.ToList<object>();
    }

    /// <summary>
    /// With auto false, the top of Piler must be a sequence of PackageDto lists. The lists are
    /// flattened into one, so two lists of 2 and 3 give 5 items.
    /// </summary>
    private static WorkflowResponse<List<object>> GetAutoPackageDtoList(bool auto, WorkflowContext wfc)
    {
        // SelectMany flattens the nested lists so each package becomes its own item.
        return auto ? wfc.AutoPackageDtoList.ToList<object>() : wfc.Piler.GetTop<List<RouteManagement.API.Domain.Entities.PackageDto>>().SelectMany(x => x).ToList<object>();
    }

    private static WorkflowResponse<List<object>> GetDetailOrdres(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.DetailOrdres.ToList<object>();
    }

    private static WorkflowResponse<List<object>> GetColis(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        // The same flattening as for PackageDto: with auto false, the Package lists on top of
        // Piler are merged into one flat list.
        return auto ? wfc.AutoPackages.ToList<object>() : wfc.Piler.GetTop<List<Package>>().SelectMany(x => x).ToList<object>();
    }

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

    private static WorkflowResponse<List<object>> GetColisACetteAdresse(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.PackageByAddress.ToList<object>();
    }

    private static WorkflowResponse<List<object>> GetFichierMission(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.MissionTextFile.ToList<object>();
    }

    private static WorkflowResponse<List<object>> GetDerniereMission(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.LastMission.ToList<object>();
    }

    private static WorkflowResponse<List<object>> GetLastPackageDto(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.LastPackageDto.ToList<object>();
    }

    private static WorkflowResponse<List<object>> GetDernierColis(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.LastPackage.ToList<object>();
    }

    private static WorkflowResponse<List<object>> GetSyntheseColis(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.SynthesePackages.ToList<object>();
    }

    private static WorkflowResponse<List<object>> GetSyntheseUtilisationGps(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.SyntheseUtilisationGps.ToList<object>();
    }

    private static WorkflowResponse<List<object>> GetBordereauxOrdre(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.BordereauxOrdre.ToList<object>();
    }

    private static WorkflowResponse<List<object>> GetOrdresDispatchWeb(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.SearchResultPacketsOrders.ToList<object>();
    }

    private static WorkflowResponse<List<object>> GetConsignesACetteAdresse(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.ConsigneACetteAdresse.ToList<object>();
    }

    private static WorkflowResponse<List<object>> GetDernierePosition(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.CurrentPosition.ToList<object>();
    }

    private static WorkflowResponse<List<object>> GetPlanningRendezVous(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.PlanningRendezVous.ToList<object>();
    }

    private static WorkflowResponse<List<object>> GetOffresPlanningRendezVous(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.OffresPlanningRendezVous.ToList<object>();
    }

    private static WorkflowResponse<List<object>> GetClientDonneurOrdre(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.ClientDonneurOrdre.ToList<object>();
    }

    private static WorkflowResponse<List<object>> GetAdressesDonneurOrdre(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        return wfc.DonneurOrdreLocations.ToList<object>();
    }

    /// <summary>
    /// The selector filters only when it is a TypeDocumentEnum. A null or any other type returns
    /// every vehicle document.
    /// </summary>
    private static WorkflowResponse<List<object>> GetDocumentsVehicules(bool auto, WorkflowContext wfc, object selector, RequestApiDestinationEnum destination)
    {
        if (selector is TypeDocumentEnum type)
            return wfc.DocumentsVehicules.Where(c => c.TypeDocument == type).ToList<object>();
        return wfc.DocumentsVehicules.ToList<object>();
    }


    #endregion

}
