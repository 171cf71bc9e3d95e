/*
 * Builds two static lookup tables that route actions to realiser methods on one shared
 * RegistryHolder instance. NamedRealisers keys TypeResolver delegates by strings produced through
 * StreamStateHolder.GetString, and ActionRealisers keys ObjectContextResolver delegates by
 * ActionARealiserEnum values. The static constructor fills both once, before the first access to
 * either field, and nothing here changes them afterwards. Every method that appears under a string
 * key also appears under its matching enum key, so those actions can be reached either way, while
 * the enum table also covers many actions that have no string key. Because every delegate is bound
 * to RegistryHolder.Instance, any state that holder keeps is shared by all lookups from both
 * tables.
 */
using System.Collections.Generic;
using TorreRix.Engine;

internal sealed partial class ActionRealiserRegistry3 : RequestHandlerBase
{
    /// <summary>
    /// The keys are strings resolved at type initialisation rather than literals, so they cannot be
    /// read here. Each key is only as stable as what GetString returns for its number. The field is
    /// readonly, which fixes the reference, but the dictionary itself stays mutable to any code in
    /// the assembly because the field is internal. Under the default string comparer, lookups are
    /// ordinal and case-sensitive, so a caller must supply the exact key string.
    /// </summary>
    internal static readonly Dictionary<string, RequestHandlerBase.TypeResolver> NamedRealisers;

    /// <summary>
    /// Private, so only members of this partial class read it. An enum value not listed below has
    /// no realiser: the Dictionary indexer would throw KeyNotFoundException for it, and TryGetValue
    /// would return false. Each listed key is bound to the Realise method of the same name, so the
    /// action and the method that carries it out can be matched by name when the table is edited.
    /// </summary>
    private static readonly Dictionary<ActionARealiserEnum, RequestHandlerBase.ObjectContextResolver> ActionRealisers;

    /// <summary>
    /// Runs once, before the first use of any static member of this class. If any Add inside it
    /// throws, for example because two keys collide, the type fails with
    /// TypeInitializationException, and every later access rethrows it, so one bad entry disables
    /// both tables at once. The first reference to RegistryHolder.Instance here makes the runtime
    /// initialise the nested holder before the first delegate is built.
    /// </summary>
    static ActionRealiserRegistry3()
    {
        // The collection initialiser calls Add for each pair, so if GetString returned the same
        // string for two different numbers, the second Add would throw ArgumentException inside
        // the static constructor. Each method group becomes a TypeResolver bound to the single
        // holder instance. The same eleven methods are also converted to ObjectContextResolver in
        // the next table, so their parameter lists must fit both delegate types, and changing one
        // of these signatures affects both tables.
        NamedRealisers = new Dictionary<string, RequestHandlerBase.TypeResolver>
        {
            { StreamStateHolder.GetString(-2037946936), new RequestHandlerBase.TypeResolver(RegistryHolder.Instance.RealiseModifierStatutLectureOrdre) },
            { StreamStateHolder.GetString(-2037946899), new RequestHandlerBase.TypeResolver(RegistryHolder.Instance.RealiseDeclarerAbsence) },
            { StreamStateHolder.GetString(-2037946957), new RequestHandlerBase.TypeResolver(RegistryHolder.Instance.RealiseModifierAdresseEnlevement) },
            { StreamStateHolder.GetString(-2037947351), new RequestHandlerBase.TypeResolver(RegistryHolder.Instance.RealiseModifierAdresseLivraison) },
            { StreamStateHolder.GetString(-2037946974), new RequestHandlerBase.TypeResolver(RegistryHolder.Instance.RealiseModifierContactEnlevement) },
            { StreamStateHolder.GetString(-2037947077), new RequestHandlerBase.TypeResolver(RegistryHolder.Instance.RealiseModifierContactLivraison) },
            { StreamStateHolder.GetString(-2037947308), new RequestHandlerBase.TypeResolver(RegistryHolder.Instance.RealiseModifierEncombrementOrdre) },
            { StreamStateHolder.GetString(-2037946755), new RequestHandlerBase.TypeResolver(RegistryHolder.Instance.RealiseModifierCommentaireEnlevement) },
            { StreamStateHolder.GetString(-2037946720), new RequestHandlerBase.TypeResolver(RegistryHolder.Instance.RealiseModifierCommentaireLivraison) },
            { StreamStateHolder.GetString(-2037946777), new RequestHandlerBase.TypeResolver(RegistryHolder.Instance.RealiseModifierEmargeEnlevement) },
            { StreamStateHolder.GetString(-2037946872), new RequestHandlerBase.TypeResolver(RegistryHolder.Instance.RealiseModifierEmargeLivraison) }
        };
        // Also built with one Add per pair, so a repeated enum key would throw ArgumentException
        // during type initialisation. Adding an action here takes one new enum key and a matching
        // Realise method on RegistryHolder. The table stores delegates, not results, so each
        // lookup invokes the holder method anew. ActionRealiserMap keeps a separate table over
        // some of the same enum values, bound to Map methods on its own holder, so the two tables
        // do not clash.
        ActionRealisers = new Dictionary<ActionARealiserEnum, RequestHandlerBase.ObjectContextResolver>
        {
            {
                ActionARealiserEnum.ModifierStatutLectureOrdre,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierStatutLectureOrdre)
            },
            {
                ActionARealiserEnum.DeclarerAbsence,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseDeclarerAbsence)
            },
            {
                ActionARealiserEnum.ModifierAdresseEnlevement,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierAdresseEnlevement)
            },
            {
                ActionARealiserEnum.ModifierAdresseLivraison,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierAdresseLivraison)
            },
            {
                ActionARealiserEnum.ModifierContactEnlevement,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierContactEnlevement)
            },
            {
                ActionARealiserEnum.ModifierContactLivraison,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierContactLivraison)
            },
            {
                ActionARealiserEnum.ModifierEncombrementOrdre,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierEncombrementOrdre)
            },
            {
                ActionARealiserEnum.ModifierCommentaireEnlevement,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierCommentaireEnlevement)
            },
            {
                ActionARealiserEnum.ModifierCommentaireLivraison,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierCommentaireLivraison)
            },
            {
                ActionARealiserEnum.ModifierEmargeEnlevement,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierEmargeEnlevement)
            },
            {
                ActionARealiserEnum.ModifierEmargeLivraison,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierEmargeLivraison)
            },
            {
                ActionARealiserEnum.ModifierRecepisse,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierRecepisse)
            },
            {
                ActionARealiserEnum.ModifierStatutTransportSecurise,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierStatutTransportSecurise)
            },
            {
                ActionARealiserEnum.ModifierReference1,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierReference1)
            },
            {
                ActionARealiserEnum.ModifierReference2,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierReference2)
            },
            {
                ActionARealiserEnum.ModifierReference3,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierReference3)
            },
            {
                ActionARealiserEnum.ModifierNotes,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierNotes)
            },
            {
                ActionARealiserEnum.ModifierHorairePrevuEnlevement,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierHorairePrevuEnlevement)
            },
            {
                ActionARealiserEnum.ModifierHorairePrevuLivraison,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierHorairePrevuLivraison)
            },
            {
                ActionARealiserEnum.DeclarerValeurTDS,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseDeclarerValeurTDS)
            },
            {
                ActionARealiserEnum.DeclarerEvenementTDS,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseDeclarerEvenementTDS)
            },
            {
                ActionARealiserEnum.WaypointFinDeTracking,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseWaypointFinDeTracking)
            },
            {
                ActionARealiserEnum.WaypointAnomalieColis,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseWaypointAnomalieColis)
            },
            {
                ActionARealiserEnum.WaypointLivraisonColis,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseWaypointLivraisonColis)
            },
            {
                ActionARealiserEnum.WaypointEnlevementColis,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseWaypointEnlevementColis)
            },
            {
                ActionARealiserEnum.WaypointCommentaire,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseWaypointCommentaire)
            },
            {
                ActionARealiserEnum.WaypointSignature,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseWaypointSignature)
            },
            {
                ActionARealiserEnum.WaypointAnomalie,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseWaypointAnomalie)
            },
            {
                ActionARealiserEnum.WaypointTracking,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseWaypointTracking)
            },
            {
                ActionARealiserEnum.EnvoyerUnMessageViaChat,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseEnvoyerUnMessageViaChat)
            },
            {
                ActionARealiserEnum.EnvoyerUnMessage,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseEnvoyerUnMessage)
            },
            {
                ActionARealiserEnum.AttributionVehicule,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseAttributionVehicule)
            },
            {
                ActionARealiserEnum.SupprimerColisOrdre,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseSupprimerColisOrdre)
            },
            {
                ActionARealiserEnum.ModifierColisOrdre,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierColisOrdre)
            },
            {
                ActionARealiserEnum.ModifierParametreEDIOrdre,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierParametreEDIOrdre)
            },
            {
                ActionARealiserEnum.AnomalieOrdre,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseAnomalieOrdre)
            },
            {
                ActionARealiserEnum.ChangerEtatColis,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseChangerEtatColis)
            },
            {
                ActionARealiserEnum.EnleverColis,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseEnleverColis)
            },
            {
                ActionARealiserEnum.LivrerColis,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseLivrerColis)
            },
            {
                ActionARealiserEnum.CreerMission,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseCreerMission)
            },
            {
                ActionARealiserEnum.ModifierCommentaireOrdre,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierCommentaireOrdre)
            },
            {
                ActionARealiserEnum.EnvoyerFichierOrdre,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseEnvoyerFichierOrdre)
            },
            {
                ActionARealiserEnum.EnvoyerPhotoOrdre,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseEnvoyerPhotoOrdre)
            },
            {
                ActionARealiserEnum.EnvoyerSignatureOrdre,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseEnvoyerSignatureOrdre)
            },
            {
                ActionARealiserEnum.LitigeOrdre,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseLitigeOrdre)
            },
            {
                ActionARealiserEnum.AccepterOrdre,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseAccepterOrdre)
            },
            {
                ActionARealiserEnum.RefuserOrdre,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseRefuserOrdre)
            },
            {
                ActionARealiserEnum.EnleverOrdre,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseEnleverOrdre)
            },
            {
                ActionARealiserEnum.LivrerOrdre,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseLivrerOrdre)
            },
            {
                ActionARealiserEnum.ChangerSousEtatOrdre,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseChangerSousEtatOrdre)
            },
            {
                ActionARealiserEnum.AjouterColisOrdre,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseAjouterColisOrdre)
            },
            {
                ActionARealiserEnum.ModifierVehiculeOrdre,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierVehiculeOrdre)
            },
            {
                ActionARealiserEnum.ModifierTypesVehiculeDisponibles,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierTypesVehiculeDisponibles)
            },
            {
                ActionARealiserEnum.ModifierEmailIndividu,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierEmailIndividu)
            },
            {
                ActionARealiserEnum.ModifierFaxIndividu,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierFaxIndividu)
            },
            {
                ActionARealiserEnum.ModifierTelephone1Individu,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierTelephone1Individu)
            },
            {
                ActionARealiserEnum.ModifierTelephone2Individu,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierTelephone2Individu)
            },
            {
                ActionARealiserEnum.ModifierTelephone3Individu,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierTelephone3Individu)
            },
            {
                ActionARealiserEnum.ModifierNote1Individu,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierNote1Individu)
            },
            {
                ActionARealiserEnum.ModifierNote2Individu,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierNote2Individu)
            },
            {
                ActionARealiserEnum.ModifierNote3Individu,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierNote3Individu)
            },
            {
                ActionARealiserEnum.ModifierNote4Individu,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierNote4Individu)
            },
            {
                ActionARealiserEnum.ModifierNote5Individu,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierNote5Individu)
            },
            {
                ActionARealiserEnum.ModifierNote6Individu,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierNote6Individu)
            },
            {
                ActionARealiserEnum.ModifierDistanceOrdre,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierDistanceOrdre)
            },
            {
                ActionARealiserEnum.ModifierSousPrestationOrdre,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierSousPrestationOrdre)
            },
            {
                ActionARealiserEnum.ModifierConsignesOrdre,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseModifierConsignesOrdre)
            },
            {
                ActionARealiserEnum.CompenserConsignesAdresses,
                new RequestHandlerBase.ObjectContextResolver(RegistryHolder.Instance.RealiseCompenserConsignesAdresses)
            }
        };
    }

    [global::System.Serializable]
    private sealed partial class RegistryHolder
    {
        /// <summary>
        /// Created once, when RegistryHolder is first touched during the outer static constructor.
        /// Every delegate in both tables targets this one object, so there is no second instance to
        /// keep state apart.
        /// </summary>
        public static readonly RegistryHolder Instance = new RegistryHolder();
    }
}
