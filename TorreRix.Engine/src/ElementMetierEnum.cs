using System;
using System.ComponentModel;
using System.Collections.Generic;
using TorreRix.Engine.Core.Attributes;
using TorreRix.Engine.Enums;
using TorreRix.Engine.Core;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Enums.DispatchWeb;
using TorreRix.Engine.Enums.DispatchMobile;

namespace TorreRix.Engine
{
    /// <summary>
    /// Objets métier à utiliser dans le workflow
    /// </summary>
    public enum ElementMetierEnum
    {
        /// <summary>
        /// NonDefini is value 0, so default(ElementMetierEnum), an unset field and any failed or
        /// missing conversion from 0 land here. Every other member gets its number from its
        /// position in this list. Inserting, removing or reordering a member shifts the number of
        /// every member after it, so a number stored or sent elsewhere would then name a different
        /// item. New members belong at the end, and retired ones should stay in place rather than
        /// be deleted.
        /// </summary>
        NonDefini,
        /// <summary>
        /// Hiding with EditorBrowsableState.Never only removes the member from editor completion
        /// lists. It stays a valid value that existing workflows can still reference and that
        /// parsing by name still accepts.
        /// </summary>
        [WorkflowLocalization("Dispatch.Shared.Basics.Barcode")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        CodeABarres,
        /// <summary>
        /// Recepise and Recepisse carry the same label key and the same hidden state, but they are
        /// separate values. Data bound to one is not read through the other.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [WorkflowLocalization("Dispatch.TransportOrder.Attributes.Receipt")]
        Recepise,           // deprecated
        /// <summary>
        /// Same label key as Recepise above. Only the member name and number differ.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [WorkflowLocalization("Dispatch.TransportOrder.Attributes.Receipt")]
        Recepisse,
        [WorkflowLocalization("Dispatch.TransportOrder.Attributes.Sign")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        Emarge,         // deprecated
        [EditorBrowsable(EditorBrowsableState.Never)]
        RetourVehicule,   // A supprimer, remplacé par Contexte.Vehicule.RetourObligatoire
        [EditorBrowsable(EditorBrowsableState.Never)]
        Reference1,    // deprecated
        [EditorBrowsable(EditorBrowsableState.Never)]
        Reference2,    // deprecated
        [EditorBrowsable(EditorBrowsableState.Never)]
        Reference3,    // deprecated
        [WorkflowLocalization("Dispatch.BusinessEntities.Vehicle.VehiculeCode")]
        CodeVehicule,
        ImmatriculationVehicule,    // deprecated
        /// <summary>
        /// int? lets an unknown mileage stay null instead of reading as 0 km.
        /// </summary>
        [WorkflowSharpType(typeof(int?))]
        KilometrageVehicule, // A supprimer, remplacé par Contexte.Vehicule.Kilometrage
        [WorkflowLocalization("Dispatch.Shared.Basics.Comment")]
        CommentaireEnlevementLivraison, // deprecated, remplacé par OT.TexteLibreEnlevement/Livraison
        [WorkflowLocalization("Dispatch.Shared.Basics.Comment")]
        CommentaireAnomalie,
        [WorkflowLocalization("Dispatch.Shared.Basics.Comment")]
        CommentaireAbsence,
        [WorkflowLocalization("Dispatch.Shared.Basics.Comment")]
        CommentaireDivers,
        [WorkflowLocalization("Dispatch.Shared.Basics.Comment")]
        CommentaireLitige,  // A DEPRECATED
        /// <summary>
        /// Tags use the "{Contexte.…}" form with braces, and CommentaireOrdre1 to 8 map one to one
        /// onto Commentaire1 to 8. Keep the index in the tag equal to the index in the member name.
        /// </summary>
        [WorkflowTag("{Contexte.Missions.Commentaire1}")]
        [WorkflowLocalization("Dispatch.Shared.Basics.Comment")]
        CommentaireOrdre1,	// A SUPPRIMER remplacé par Contexte.Ordres.X[n].Pickup.Commentaire1 / Delivery.Commentaire1
        [WorkflowTag("{Contexte.Missions.Commentaire2}")]
        [WorkflowLocalization("Dispatch.Shared.Basics.Comment")]
        CommentaireOrdre2,	// A SUPPRIMER remplacé par Contexte.Ordres.X[n].Pickup.Commentaire1 / Delivery.Commentaire2
        [WorkflowTag("{Contexte.Missions.Commentaire3}")]
        [WorkflowLocalization("Dispatch.Shared.Basics.Comment")]
        CommentaireOrdre3,	// A SUPPRIMER remplacé par Contexte.Ordres.X[n].Pickup.Commentaire1 / Delivery.Commentaire3
        [WorkflowTag("{Contexte.Missions.Commentaire4}")]
        [WorkflowLocalization("Dispatch.Shared.Basics.Comment")]
        CommentaireOrdre4,	// A SUPPRIMER remplacé par Contexte.Ordres.X[n].Pickup.Commentaire1 / Delivery.Commentaire4
        [WorkflowLocalization("Dispatch.Shared.Basics.Comment")]
        [WorkflowTag("{Contexte.Missions.Commentaire5}")]
        CommentaireOrdre5,	// A SUPPRIMER remplacé par Contexte.Ordres.X[n].Pickup.Commentaire1 / Delivery.Commentaire5
        [WorkflowLocalization("Dispatch.Shared.Basics.Comment")]
        [WorkflowTag("{Contexte.Missions.Commentaire6}")]
        CommentaireOrdre6,	// A SUPPRIMER remplacé par Contexte.Ordres.X[n].Pickup.Commentaire1 / Delivery.Commentaire6
        [WorkflowLocalization("Dispatch.Shared.Basics.Comment")]
        [WorkflowTag("{Contexte.Missions.Commentaire7}")]
        CommentaireOrdre7,	// A SUPPRIMER remplacé par Contexte.Ordres.X[n].Pickup.Commentaire1 / Delivery.Commentaire7
        [WorkflowLocalization("Dispatch.Shared.Basics.Comment")]
        [WorkflowTag("{Contexte.Missions.Commentaire8}")]
        CommentaireOrdre8,	// A SUPPRIMER remplacé par Contexte.Ordres.X[n].Pickup.Commentaire1 / Delivery.Commentaire8
        /// <summary>
        /// LibelleCommentaireOrdre1 to 8 are tagged under Contexte.Commentaires, not
        /// Contexte.Missions like the CommentaireOrdre members. The index in each tag must match
        /// the member's own index.
        /// </summary>
        [WorkflowTag("{Contexte.Commentaires.LibelleCommentaire1}")]
        LibelleCommentaireOrdre1, // A SUPPRIMER remplacé par Contexte.Ordres.X[n].Pickup.LibelleCommentaire1 / Delivery.LibelleCommentaire1
        [WorkflowTag("{Contexte.Commentaires.LibelleCommentaire2}")]
        LibelleCommentaireOrdre2, // A SUPPRIMER remplacé par Contexte.Ordres.X[n].Pickup.LibelleCommentaire2 / Delivery.LibelleCommentaire2
        [WorkflowTag("{Contexte.Commentaires.LibelleCommentaire3}")]
        LibelleCommentaireOrdre3, // A SUPPRIMER remplacé par Contexte.Ordres.X[n].Pickup.LibelleCommentaire3 / Delivery.LibelleCommentaire3
        [WorkflowTag("{Contexte.Commentaires.LibelleCommentaire4}")]
        LibelleCommentaireOrdre4,  // A SUPPRIMER remplacé par Contexte.Ordres.X[n].Pickup.LibelleCommentaire4 / Delivery.LibelleCommentaire4
        [WorkflowTag("{Contexte.Commentaires.LibelleCommentaire5}")]
        LibelleCommentaireOrdre5,  // A SUPPRIMER remplacé par Contexte.Ordres.X[n].Pickup.LibelleCommentaire5 / Delivery.LibelleCommentaire5
        [WorkflowTag("{Contexte.Commentaires.LibelleCommentaire6}")]
        LibelleCommentaireOrdre6,  // A SUPPRIMER remplacé par Contexte.Ordres.X[n].Pickup.LibelleCommentaire6 / Delivery.LibelleCommentaire6
        [WorkflowTag("{Contexte.Commentaires.LibelleCommentaire7}")]
        LibelleCommentaireOrdre7,  // A SUPPRIMER remplacé par Contexte.Ordres.X[n].Pickup.LibelleCommentaire7 / Delivery.LibelleCommentaire7
        [WorkflowTag("{Contexte.Commentaires.LibelleCommentaire8}")]
        LibelleCommentaireOrdre8,   // A SUPPRIMER remplacé par Contexte.Ordres.X[n].Pickup.LibelleCommentaire8 / Delivery.LibelleCommentaire8

        /// <summary>
        /// Inclusion and exclusion come as paired List&lt;string&gt; members. An empty list and a
        /// missing one can behave differently where the filter is applied.
        /// </summary>
        [WorkflowSharpType(typeof(List<string>))]
        CodeSousEtatPourInclusion, // A SUPPRIMER remplacé par Contexte.Ordres.X[n].Pickup.SousEtatPourInclusion / Delivery.SousEtatPourInclusion
        [WorkflowSharpType(typeof(List<string>))]
        CodeSousEtatPourExclusion, // A SUPPRIMER remplacé par Contexte.Ordres.X[n].Pickup.SousEtatPourExclusion / Delivery.SousEtatPourExclusion

        /// <summary>
        /// Three substate members share one label key. Which flow a value applies to depends only
        /// on the member chosen.
        /// </summary>
        [WorkflowLocalization("Dispatch.TransportOrder.Attributes.Substate")]
        CodeSousEtatDivers,   // A SUPPRIMER remplacé par Contexte.Ordres.X[n].Pickup.SousEtatCourantSaisie ou Delivery.SousEtatCourantSaisie
        [WorkflowLocalization("Dispatch.TransportOrder.Attributes.Substate")]
        CodeSousEtatEnlevement, // A SUPPRIMER remplacé par Contexte.Ordres.X[n].Pickup.SousEtatCourantSaisie
        [WorkflowLocalization("Dispatch.TransportOrder.Attributes.Substate")]
        CodeSousEtatLivraison, // A SUPPRIMER remplacé par Contexte.Ordres.X[n].Delivery.SousEtatCourantSaisie

        /// <summary>
        /// Same shared label key for the three package history members.
        /// CodeEtatHistoriqueColisAjoutColis below has no label.
        /// </summary>
        [WorkflowLocalization("Dispatch.Packing.Attributes.HistoryPackageCode")]
        CodeEtatHistoriqueColisDivers,   // A SUPPRIMER remplacé par Contexte.Colis.X[n].SousEtat
        [WorkflowLocalization("Dispatch.Packing.Attributes.HistoryPackageCode")]
        CodeEtatHistoriqueColisEnlevement,   // A SUPPRIMER remplacé par Contexte.Colis.X[n].SousEtat
        [WorkflowLocalization("Dispatch.Packing.Attributes.HistoryPackageCode")]
        CodeEtatHistoriqueColisLivraison,   // A SUPPRIMER remplacé par Contexte.Colis.X[n].SousEtat
        /// <summary>
        /// No attribute at all, unlike the three package history members above it.
        /// </summary>
        CodeEtatHistoriqueColisAjoutColis,   // Jusqu'à 11.1.1, le code etat du colis a l'ajout etait dans le workflow.

        [WorkflowLocalization("Dispatch.BusinessEntities.Anomaly.AnomalyCode")]
        CodeAnomalie,   // A DEPRECATED
        CodeORM, // deprecated
        [WorkflowLocalization("Dispatch.BusinessEntities.Dispute.Dispute")]
        CodeLitige, // A DEPRECATED

        /// <summary>
        /// CodeClient, FiltreCodeClient and AttributCodeClient share the tag
        /// {Contexte.Client.Code}. CodeClient has no type attribute, while FiltreCodeClient is a
        /// List&lt;string&gt;, so the same tag covers both single values and lists.
        /// </summary>
        [WorkflowLocalization("Dispatch.BusinessEntities.Customer.CustomerCode")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [WorkflowTag("{Contexte.Client.Code}")]
        CodeClient, //  A SUPPRIMER remplacé par Contexte.Missions.X[n].Client.Code
        [WorkflowLocalization("Dispatch.BusinessEntities.Agency.AgencyCode")]
        CodeAgence,
        /// <summary>
        /// Declared as a list, so one item can hold several service codes.
        /// </summary>
        [WorkflowLocalization("Dispatch.BusinessEntities.Service.Service")]
        [WorkflowSharpType(typeof(List<string>))]
        CodePrestation, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Prestations.X[n].Code

        [WorkflowLocalization("Dispatch.TransportOrder.Attributes.TransportOrderId")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IdOt, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Prestations.X[n].Id
        IdOm, // A SUPPRIMER remplacé par Contexte.Ordres.X[n].Id
        [EditorBrowsable(EditorBrowsableState.Never)]
        IdOmDistant, // A SUPPRIMER réalisé spécifiquement à la main
        /// <summary>
        /// CodeEtatOrdre, AttributCodeEtatOrdre and FiltreCodeEtatOrdre share the tag
        /// {Contexte.Missions.CodeEtatOrdre}. A tag is therefore not unique, and a lookup from tag
        /// to member can find several.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [WorkflowTag("{Contexte.Missions.CodeEtatOrdre}")]
        CodeEtatOrdre,// A SUPPRIMER réalisé spécifiquement à la main
        [WorkflowSharpType(typeof(List<string>))]
        CodeFamilleClient, // deprecated
        /// <summary>
        /// CodeAdresseExterne is a single string, while its Enlevement and Livraison variants are
        /// List&lt;string&gt;.
        /// </summary>
        [WorkflowSharpType(typeof(string))]
        CodeAdresseExterne, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Adresse.Enlevement/Livraison.Code
        /// <summary>
        /// Declared as a List&lt;string&gt;, although the trailing comment names an Id as the
        /// replacement. Go by the declared type.
        /// </summary>
        [WorkflowSharpType(typeof(List<string>))]
        [EditorBrowsable(EditorBrowsableState.Never)]
        CodeAdresseExterneEnlevement,// A SUPPRIMER remplacé par Contexte.Missions.X[n].Adresse.Enlevement/Livraison.Id
        [EditorBrowsable(EditorBrowsableState.Never)]
        [WorkflowSharpType(typeof(List<string>))]
        CodeAdresseExterneLivraison,
        /// <summary>
        /// IdAdresse is a single int?, while IdAdresseEnlevement and IdAdresseLivraison below are
        /// List&lt;int&gt;. The same label key covers both shapes.
        /// </summary>
        [WorkflowSharpType(typeof(int?))]
        [WorkflowLocalization("Dispatch.Addresses.Basics.IdAddress")]
        IdAdresse, // deprecated
        [EditorBrowsable(EditorBrowsableState.Never)]
        RechargerAdressePrecedente, // Déprécié - Ignoré
        /// <summary>
        /// Declared as a list, so an empty list and a null value can mean different things to a
        /// filter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [WorkflowSharpType(typeof(List<int>))]
        [WorkflowLocalization("Dispatch.Addresses.Basics.IdAddress")]
        [WorkflowTag("{Contexte.Adresse.Enlevement.Id}")]
        IdAdresseEnlevement, // deprecated => à migrer en Contexte.Missions.X[n].Adresse.Enlevement.Id
        [WorkflowLocalization("Dispatch.Addresses.Basics.IdAddress")]
        [WorkflowTag("{Contexte.Adresse.Livraison.Id}")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [WorkflowSharpType(typeof(List<int>))]
        IdAdresseLivraison, // deprecated
        [WorkflowLocalization("Dispatch.TransportOrder.GenericImport.PackageType")]
        [WorkflowSharpType(typeof(int?))]
        IdTypeColis,
        /// <summary>
        /// There is no WorkflowSharpType here. WorkflowCustomHandledType marks the value as one
        /// whose type is handled specially rather than declared by attribute.
        /// </summary>
        [WorkflowCustomHandledType]
        IdIndividu,
        LibelleTypeColis, // deprecated
        /// <summary>
        /// UnColis, UnOrdre and UneAdresse all use the barcode label, though they name a package,
        /// an order and an address.
        /// </summary>
        [WorkflowLocalization("Dispatch.Shared.Basics.Barcode")]
        UnColis, // A SUPPRIMER remplacé par Contexte.Colis.Navigation.CommandePrecedente / CommandeSuivante
        [WorkflowLocalization("Dispatch.Shared.Basics.Barcode")]
        UnOrdre,  // A SUPPRIMER remplacé par Contexte.Missions.Navigation.CommandePrecedente / CommandeSuivante
        [WorkflowLocalization("Dispatch.Shared.Basics.Barcode")]
        UneAdresse, // A SUPPRIMER remplacé par Contexte.Missions.Navigation.AdressePrecedente / AdresseSuivante
        IdentifiantDispatchMobile, // Déprécié en 9.8
        /// <summary>
        /// The second argument of WorkflowSharpType is the default value. Here a new quantity
        /// starts at 1 rather than 0, typed as decimal so partial quantities fit. The trailing
        /// comment on the localization line belongs to this member.
        /// </summary>
        [WorkflowLocalization("Dispatch.Shared.Units.Quantity")]// A SUPPRIMER remplacé par Contexte.Colis.QuantiteScanne
        [WorkflowSharpType(typeof(decimal), 1)]
        [WorkflowTag("{Contexte.Missions.TotalQuantiteColis}")]
        QuantiteDeColis,
        Message,
        /// <summary>
        /// These have no type, label or tag attribute, unlike the VariableGlobale* members that
        /// follow.
        /// </summary>
        VariableUtilisateur1, // deprecated - migré en Contexte
        VariableUtilisateur2, // deprecated - migré en Contexte
        VariableUtilisateur3, // deprecated - migré en Contexte
        /// <summary>
        /// The VariableGlobale* and VariableGlobaleUtilisateur* members are custom handled, while
        /// VariableUtilisateur1 to 3 just above carry no attribute at all, so the two groups do not
        /// take the same path.
        /// </summary>
        [WorkflowCustomHandledType]
        VariableGlobaleUtilisateur1, // deprecated - migré en Contexte
        [WorkflowCustomHandledType]
        VariableGlobaleUtilisateur2, // deprecated - migré en Contexte
        [WorkflowCustomHandledType]
        VariableGlobaleUtilisateur3, // deprecated - migré en Contexte
        [WorkflowCustomHandledType]
        VariableGlobale1, // deprecated - migré en Contexte
        [WorkflowCustomHandledType]
        VariableGlobale2, // deprecated - migré en Contexte
        [WorkflowCustomHandledType]
        VariableGlobale3, // deprecated - migré en Contexte
        /// <summary>
        /// Typed with EnlevementLivraisonEnum. The same enum types
        /// FiltreEnlevementLivraisonPointDePassage further down.
        /// </summary>
        [WorkflowSharpType(typeof(EnlevementLivraisonEnum))]
        EnlevementLivraison, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.X[n].SensEnlevementLivraison
        /// <summary>
        /// Login and password values are custom handled rather than typed as string, here and in
        /// the later Dispatch*Login and Password pairs.
        /// </summary>
        [WorkflowCustomHandledType]
        [WorkflowLocalization("Dispatch.Shared.Authentication.Login")]
        DispatchMobileLogin, // deprecated - migré en Contexte
        [WorkflowLocalization("Dispatch.Shared.Authentication.Password")]
        [WorkflowCustomHandledType]
        DispatchMobilePassword, // deprecated
        /// <summary>
        /// Waypoint ids are a List&lt;int&gt;, so several can be set at once.
        /// </summary>
        [WorkflowSharpType(typeof(List<int>))]
        WayPointId,
        /// <summary>
        /// A scan count is custom handled rather than typed as int, so its conversion is not
        /// declared here.
        /// </summary>
        [WorkflowCustomHandledType]
        NombreDeScan,
        /// <summary>
        /// Minute offsets are int?, so null means no offset, which is distinct from an offset of 0
        /// minutes.
        /// </summary>
        [WorkflowSharpType(typeof(int?))]
        MissionJMoinsNMinutes, // A SUPPRIMER réalisé spécifiquement à la main
        [WorkflowSharpType(typeof(int?))]
        MissionJPlusNMinutes, // A SUPPRIMER réalisé spécifiquement à la main
        [WorkflowSharpType(typeof(int?))]
        PassageJMoinsNMinutes, // A DEPRECATED non implémenté
        [WorkflowSharpType(typeof(int?))]
        PassageJPlusNMinutes, // A DEPRECATED non implémenté
        /// <summary>
        /// Nullable id: null means no declaration, whereas 0 would be passed as an id.
        /// </summary>
        [WorkflowSharpType(typeof(int?))]
        [WorkflowLocalization("Dispatch.TimeManagement.WorkingTime.Actions.WorkingTimeDeclaration")]
        IdDeclarationTDS, // deprecated
        CodeTDS, // A SUPPRIMER réalisé spécifiquement à la main
        CodeValeurTDS, // A SUPPRIMER réalisé spécifiquement à la main
        ValeurTDS, // A SUPPRIMER réalisé spécifiquement à la main
        [WorkflowSharpType(typeof(List<string>))]
        CodePrestationPourExclusion, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Prestations.X[n].Code
        [WorkflowSharpType(typeof(TypeOrdreEnum))]
        TypeOrdre, // A SUPPRIMER non implémenté
        [WorkflowSharpType(typeof(int?))]
        IdAbsence, // A DEPRECATED
        [WorkflowLocalization("Dispatch.TimeManagement.Absence.AbsenceReason")]
        CodeTypeAbsence, // A DEPRECATED
        /// <summary>
        /// Start and end dates are nullable and independent. Nothing here requires the start to
        /// fall before the end.
        /// </summary>
        [WorkflowSharpType(typeof(DateTime?))]
        DateDebutAbsence, // A DEPRECATED
        [WorkflowSharpType(typeof(DateTime?))]
        DateFinAbsence, // A DEPRECATED

        ColisReference1, // A SUPPRIMER remplacé par Contexte.Colis.X[n].Reference1
        [WorkflowSharpType(typeof(List<string>))]
        CodeTypePrestation, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Prestations.X[n].Code
        [WorkflowSharpType(typeof(List<string>))]
        CodeTypePrestationPourExclusion, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Prestations.X[n].Code
        [WorkflowSharpType(typeof(List<string>))]
        FiltreCodeNatureColis, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Prestations.X[n].NaturesColisEnlevementAccessiblesPourLeChauffeur/NaturesColisLivraisonAccessiblesPourLeChauffeur
        [EditorBrowsable(EditorBrowsableState.Never)]
        CodeNatureColis, // A SUPPRIMER réalisé a la main, le code nature doit être ajouté à la main au colis via l'action.
        /// <summary>
        /// Planned dates are nullable DateTime, while the condition members below use
        /// TypeConditionHoraireEnum for the kind of time constraint.
        /// </summary>
        [WorkflowSharpType(typeof(DateTime?))]
        DatePrevuEnlevement, // A SUPPRIMER remplacé par Contexte.Ordres.X[n].Pickup.HeurePrevue
        [WorkflowSharpType(typeof(DateTime?))]
        DatePrevuLivraison, // À SUPPRIMER remplacé par Contexte.Ordres.X[n].Delivery.HeurePrevue
        [WorkflowSharpType(typeof(TypeConditionHoraireEnum))]
        ConditionHoraireEnlevement, // A SUPPRIMER remplacé par Contexte.Ordres.X[n].Pickup.HeurePrevue
        [WorkflowSharpType(typeof(TypeConditionHoraireEnum))]
        ConditionHoraireLivraison, // A SUPPRIMER remplacé par Contexte.Ordres.X[n].Delivery.HeurePrevue
        CodePrestationParDefautPourCreationDeMission,
        /// <summary>
        /// The dictionary is keyed by int with PackageReferenceCache values. IndexReferenceColis
        /// below is an int? index, and null means no index.
        /// </summary>
        [WorkflowSharpType(typeof(FlowDictionary<int, PackageReferenceCache>))]
        ReferencesColis,
        [WorkflowSharpType(typeof(int?))]
        IndexReferenceColis, // A SUPPRIMER remplacé par Contexte.Colis.X[n].Reference1 et Contexte.Colis.X[n].IndexReference1
        [EditorBrowsable(EditorBrowsableState.Never)]
        IdOtPourExclusion, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Prestations.X[n].Date != null
        [WorkflowSharpType(typeof(int?))]
        MissionJMoinsDates, // A DEPRECATED (aucun présent utilisé)
        [WorkflowSharpType(typeof(int?))]
        MissionJPlusDates, // A DEPRECATED (aucun présent utilisé)
        CodeCategoriePhoto, // A SUPPRIMER remplacé par Contexte.Documents.CategoriePhoto
        CodeCategorieSignature,// A SUPPRIMER remplacé par Contexte.Documents.CategorieSignature
        CodeCategorieFichier,// A SUPPRIMER remplacé par Contexte.Documents.CategorieDivers
        [WorkflowSharpType(typeof(List<string>))]
        FiltreCodeCategorieFichier, // A SUPPRIMER remplacé par Contexte.Documents.CategoriesDiversFilter
        [WorkflowSharpType(typeof(List<string>))]
        FiltreLibelleCategorieFichier, // A DEPRECATED (aucun présent utilisé)
        [EditorBrowsable(EditorBrowsableState.Never)]
        CodeClientPourExclusion, // A DEPRECATED - remplace par ClientsExcluFilter
        [EditorBrowsable(EditorBrowsableState.Never)]
        CodeClientPourInclusion, // A DEPRECATED - remplacé par ClientsInclusFilter
        [WorkflowSharpType(typeof(List<int>))]
        IdColisPourInclusion, // A SUPPRIMER remplacé par Contexte.Colis.X[n].Id
        [WorkflowSharpType(typeof(List<string>))]
        CodePrestationPourInclusion, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Prestations.X[n].Code
        [WorkflowSharpType(typeof(List<string>))]
        CodeTypePrestationPourInclusion, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Prestations.X[n].Code
        /// <summary>
        /// The default is true, so a created mission is assigned to the driver unless the workflow
        /// sets this to false.
        /// </summary>
        [WorkflowSharpType(typeof(bool), true)]
        AffecterNouvelleMissionAuChauffeur,
        CodeUniteEncombrement, // A SUPPRIMER remplacé par Contexte.Colis.X[n].Encombrement.UniteEncombrement
        [WorkflowLocalization("Dispatch.Shared.Units.Quantity")]
        [WorkflowSharpType(typeof(decimal))]
        QuantiteUniteEncombrement, // A SUPPRIMER remplacé par Contexte.Colis.X[n].Encombrement.QuantiteBrute

        // Attributs génériques 
        NomEnlevement, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Enlevement.Nom
        NumeroRueEnlevement, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Enlevement.NumRue
        RueEnlevement, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Enlevement.Rue
        Adresse1Enlevement, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Enlevement.Adresse1
        Adresse2Enlevement, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Enlevement.Adresse2
        ComplementAdresse1Enlevement, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Enlevement.Complement1
        ComplementAdresse2Enlevement, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Enlevement.Complement2
        ComplementAdresse3Enlevement, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Enlevement.Complement3
        ComplementAdresse4Enlevement, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Enlevement.Complement4
        CodePostalEnlevement, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Enlevement.CodePostal
        VilleEnlevement, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Enlevement.Ville
        PaysEnlevement, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Enlevement.Pays
        /// <summary>
        /// Typed as plain decimal, not nullable, so an unset coordinate reads as 0. That is
        /// indistinguishable from a real 0 degree longitude or latitude.
        /// </summary>
        [WorkflowSharpType(typeof(decimal))]
        LongitudeEnlevement,
        [WorkflowSharpType(typeof(decimal))]
        LatitudeEnlevement,
        ContactEnlevement, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Enlevement.Contact
        Telephone1Enlevement, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Enlevement.Telephone1
        Telephone2Enlevement, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Enlevement.Telephone2
        Telephone3Enlevement, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Enlevement.Telephone3
        EmailEnlevement, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Enlevement.Email
        NomLivraison, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Livraison.Nom
        NumeroRueLivraison, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Livraison.NumRue
        RueLivraison, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Livraison.Rue
        Adresse1Livraison, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Livraison.Adresse1
        Adresse2Livraison, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Livraison.Adresse2
        ComplementAdresse1Livraison, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Livraison.Complement1
        ComplementAdresse2Livraison, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Livraison.Complement2
        ComplementAdresse3Livraison, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Livraison.Complement3
        ComplementAdresse4Livraison, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Livraison.Complement4
        CodePostalLivraison, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Livraison.CodePostal
        VilleLivraison, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Livraison.Ville
        PaysLivraison, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Livraison.Pays
        /// <summary>
        /// Same non-nullable decimal as on the pickup side, so 0 stands in for a missing value here
        /// as well.
        /// </summary>
        [WorkflowSharpType(typeof(decimal))]
        LongitudeLivraison, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Livraison.Longitude
        [WorkflowSharpType(typeof(decimal))]
        LatitudeLivraison, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Livraison.Latitude
        ContactLivraison, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Livraison.Contact
        Telephone1Livraison, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Livraison.Telephone1
        Telephone2Livraison, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Livraison.Telephone2
        Telephone3Livraison, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Livraison.Telephone3
        EmailLivraison, // A SUPPRIMER remplacé par attribut fonction générique Contexte.Missions.X[n].Adresse.Livraison.Email
        CheminFichierSignature, // A SUPPRIMER
        CheminFichierPhoto, // A SUPPRIMER
        CheminFichierDivers, // A SUPPRIMER
        /// <summary>
        /// InclusionEnum members are three-way or more switches rather than bool, so "no filter"
        /// can be told apart from include and exclude.
        /// </summary>
        [WorkflowSharpType(typeof(InclusionEnum))]
        FiltreEnlevementPointRelais, // A DEPRECATED
        [WorkflowSharpType(typeof(InclusionEnum))]
        FiltreLivraisonPointRelais, // A DEPRECATED
        /// <summary>
        /// Nullable recipient id, paired with the ChatVersIndividu bool that selects the kind of
        /// recipient.
        /// </summary>
        [WorkflowSharpType(typeof(int?))]
        IdDestinataireChat, // A DEPRECATED - remplacé par Chat.Destinataire
        /// <summary>
        /// Plain bool: unset reads as false.
        /// </summary>
        [WorkflowSharpType(typeof(bool))]
        ChatVersIndividu, // A DEPRECATED - remplacé par Chat.Destinataire
        [WorkflowSharpType(typeof(bool))]
        DesactiverGeolocalisation, // A DEPRECATED
        /// <summary>
        /// Both members carry the same replacement name in their trailing comment, although one is
        /// for inclusion and one for exclusion. Go by the member names.
        /// </summary>
        [WorkflowSharpType(typeof(List<string>))]
        CodeSousEtatCourantPourInclusion, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.SousEtatCourantPourInclusion
        [WorkflowSharpType(typeof(List<string>))]
        CodeSousEtatCourantPourExclusion, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.SousEtatCourantPourInclusion
        /// <summary>
        /// Custom handled like the global variables, and not marked hidden, so they still appear in
        /// editor completion.
        /// </summary>
        [WorkflowCustomHandledType()]
        VariableSysteme1,
        [WorkflowCustomHandledType()]
        VariableSysteme2,
        [WorkflowCustomHandledType()]
        VariableSysteme3,
        /// <summary>
        /// Client-related filters are List&lt;string&gt; of codes.
        /// </summary>
        [WorkflowSharpType(typeof(List<string>))]
        CodeAgenceClientPourInclusion, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.Client.CodeAgence
        [WorkflowSharpType(typeof(List<string>))]
        CodeFamilleClientPourExclusion, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.Client.CodeFamille
        /// <summary>
        /// File ids are a List&lt;int&gt;.
        /// </summary>
        [WorkflowSharpType(typeof(List<int>))]
        IdFichierMission, // A SUPPRIMER remplacé par Contexte.Documents.Missions[n]
        /// <summary>
        /// The three NouvelleReference members are hidden and carry no type attribute.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        NouvelleReference1, // A SUPPRIMER Deprecated existant mais non utilisé
        [EditorBrowsable(EditorBrowsableState.Never)]
        NouvelleReference2, // A SUPPRIMER Deprecated existant mais non utilisé
        [EditorBrowsable(EditorBrowsableState.Never)]
        NouvelleReference3, // A SUPPRIMER Deprecated existant mais non utilisé
        [WorkflowSharpType(typeof(List<string>))]
        FiltreColisReference1,  // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.X[n].Colis.ColisReference1Filter
        CodeTypologieDeColis,
        [WorkflowLocalization("Dispatch.Shared.Basics.Barcode")]
        AttributCodeABarres,
        [WorkflowLocalization("Dispatch.TransportOrder.Attributes.Receipt")]
        AttributRecepisse,
        [WorkflowLocalization("Dispatch.TransportOrder.Attributes.Receipt")]
        FiltreRecepisse, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.X[n].Colis.ColisRecepisseFilter
        [WorkflowTag("{Contexte.Missions.Emarge}")]
        [WorkflowLocalization("Dispatch.TransportOrder.Attributes.Sign")]
        AttributEmarge,
        /// <summary>
        /// Plain bool, so an unset value is false.
        /// </summary>
        [WorkflowSharpType(typeof(bool))]
        AttributRetourVehicule, // A SUPPRIMER remplacé par Contexte.Vehicule.RetourObligatoire
        AttributReference1, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.X[n].Colis.Reference1
        AttributReference2, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.X[n].Colis.Reference2
        AttributReference3, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.X[n].Colis.Reference3
        FiltreReference1, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.X[n].Colis.Reference1Filter
        FiltreReference2, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.X[n].Colis.Reference2Filter
        FiltreReference3, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.X[n].Colis.Reference3Filter
        /// <summary>
        /// Shares its tag with CodeEtatOrdre and FiltreCodeEtatOrdre but has no type attribute,
        /// whereas the filter is a List&lt;string&gt;.
        /// </summary>
        [WorkflowTag("{Contexte.Missions.CodeEtatOrdre}")]
        AttributCodeEtatOrdre,// A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.X[n].CodeEtat
        /// <summary>
        /// A list of status codes. It is tagged like the single-valued CodeEtatOrdre and
        /// AttributCodeEtatOrdre.
        /// </summary>
        [WorkflowSharpType(typeof(List<string>))]
        [WorkflowTag("{Contexte.Missions.CodeEtatOrdre}")]
        FiltreCodeEtatOrdre, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.StatusFilter
        [WorkflowSharpType(typeof(List<string>))]
        FiltreHashcodeAdresseEnlevement, // A DEPRECATED - remplacé par Contexte.Missions.X[n].Ordres.Pickup.HashCodeFilter
        [WorkflowSharpType(typeof(List<string>))]
        FiltreHashcodeAdresseLivraison,// A DEPRECATED - remplacé par Contexte.Missions.X[n].Ordres.Pickup.HashCodeFilter
        /// <summary>
        /// A list filter that shares its tag with the single-value CodeClient and
        /// AttributCodeClient.
        /// </summary>
        [WorkflowTag("{Contexte.Client.Code}")]
        [WorkflowSharpType(typeof(List<string>))]
        FiltreCodeClient, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.Client.CodeFilter
        [WorkflowSharpType(typeof(List<string>))]
        FiltreCodeClientExclu, // A SUPPRIMER remplacé par Contexte.Missions.Filters.CodeClientPourExclusion
        [WorkflowTag("{Contexte.Client.Code}")]
        [WorkflowLocalization("Dispatch.BusinessEntities.Customer.CustomerCode")]
        AttributCodeClient, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Consignee.Code
        /// <summary>
        /// Order ids are int lists for filters and int? for a single attribute. Keep that pairing
        /// when adding members.
        /// </summary>
        [WorkflowSharpType(typeof(List<int>))]
        FiltreIdOt, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.X[n].MissionId
        [WorkflowLocalization("Dispatch.TransportOrder.Attributes.TransportOrderId")]
        [WorkflowSharpType(typeof(int?))]
        AttributIdOt, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.X[n].MissionId
        [WorkflowSharpType(typeof(List<int>))]
        FiltreIdOtExclu, // A DEPRECATED - remplacé par MissionId != null
        [WorkflowSharpType(typeof(List<int>))]
        FiltreIdOm, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.OrderId
        [WorkflowSharpType(typeof(List<int>))]
        FiltreIdOmDistant, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.OrderDistantId
        /// <summary>
        /// Custom handled with no declared type.
        /// </summary>
        [WorkflowCustomHandledType]
        AttributCodeLicence, // A DEPRECATED
        AttributDernierCodeABarres, // deprecated
        /// <summary>
        /// Typed with TransportSearchFilterEnum, so only that enum's values are valid.
        /// </summary>
        [WorkflowSharpType(typeof(TransportSearchFilterEnum))]
        AttributChampRechercheMission, // A SUPPRIMER non implémenté
        [WorkflowSharpType(typeof(InclusionEnum))]
        FiltreColisConnuDansDispatch, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Colis.X[n].EstDisponibleDansDispatch
        AttributCodeConfigurationEdiPrestation, // A DEPRECATED - remplacé par Contexte.Missions.X[n].Ordres.CodeConfigurationEdiPrestation
        AttributCodeConfigurationEdiClient, // A DEPRECATED - remplacé par Contexte.Missions.X[n].Ordres.CodeConfigurationEdiClient
        AttributCodeConfigurationEdiSousTraitant, // A DEPRECATED - remplacé par Contexte.Missions.X[n].Ordres.CodeConfigurationEdiSousTraitant
        [WorkflowSharpType(typeof(List<string>))]
        FiltreNumeroLta, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Documents.NumeroLtaFilter
        [WorkflowSharpType(typeof(List<string>))]
        FiltreNumeroLtaExclu, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Documents.NumeroLtaExcluFilter
        /// <summary>
        /// Dimensions are non-nullable decimal, so unset reads as 0.
        /// </summary>
        [WorkflowSharpType(typeof(decimal))]
        AttributHauteur,    // A SUPPRIMER remplacé par Contexte.Colis.X[n].Encombrement.Hauteur
        [WorkflowSharpType(typeof(decimal))]
        AttributLargeur,    // A SUPPRIMER remplacé par Contexte.Colis.X[n].Encombrement.Largeur
        [WorkflowSharpType(typeof(decimal))]
        AttributLongueur,    // A SUPPRIMER remplacé par Contexte.Colis.X[n].Encombrement.Longueur
        [WorkflowSharpType(typeof(List<int>))]
        FiltreIdTournee,        // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.TourIdFilter
        [WorkflowSharpType(typeof(List<int>))]
        FiltreIdTourneeExclu,  // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.TourExcluIdFilter
        VariableTemplate1, // deprecated - migré en Contexte
        VariableTemplate2, // deprecated - migré en Contexte
        VariableTemplate3, // deprecated - migré en Contexte
        /// <summary>
        /// FiltreIdOr and FiltreIdOtr are separate int lists. Use the names exactly as they are.
        /// </summary>
        [WorkflowSharpType(typeof(List<int>))]
        FiltreIdOr,             // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.OrId
        [WorkflowSharpType(typeof(List<int>))]
        FiltreIdOtr,            // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.OtrId
        [WorkflowSharpType(typeof(EnlevementLivraisonEnum))]
        FiltreEnlevementLivraisonPointDePassage, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.SensEnlevementLivraisonFilter
        /// <summary>
        /// Plain bool: unset is false.
        /// </summary>
        [WorkflowSharpType(typeof(bool))]
        AttributTransportSecurise, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Transport.PrioritaireSecuriteDate
        /// <summary>
        /// Nullable local id, while the identifier and password just below have no type attribute.
        /// </summary>
        [WorkflowSharpType(typeof(int?))]
        AttributIdIndividuLocal, // A SUPPRIMER remplacé par fonctions génériques
        AttributIdentifiantLocal, // A SUPPRIMER remplacé par fonctions génériques
        AttributMotDePasseLocal, // A SUPPRIMER remplacé par fonctions génériques
        [WorkflowSharpType(typeof(DateTime?))]
        AttributDateHeureEvenementTempsDeService, // A SUPPRIMER remplacé par fonctions génériques, ACTION OBSOLETE
        FiltrePrefixeCodeEvenementTempsDeService, // A SUPPRIMER remplacé par fonctions génériques, ACTION OBSOLETE
        [WorkflowSharpType(typeof(InclusionEnum))]
        FiltreColisageAvecCodeABarres, // A SUPPRIMER remplacé par fonctions génériques, ACTION OBSOLETE
        /// <summary>
        /// The Modifier* bools pair with the code members that follow them, such as vehicle,
        /// trailer and handler codes.
        /// </summary>
        [WorkflowSharpType(typeof(bool))]
        AttributModifierVehicule,
        [WorkflowSharpType(typeof(bool))]
        AttributModifierRemorque,
        AttributCodeRemorque,
        AttributImmatriculationRemorque,// A DEPRECATED et a supprimer
        [WorkflowSharpType(typeof(bool))]
        AttributConserverRemorque,
        [WorkflowSharpType(typeof(bool))]
        AttributModifierManutentionnaire,
        AttributCodeManutentionnaire,
        /// <summary>
        /// Execution dates are nullable: null means not set.
        /// </summary>
        [WorkflowSharpType(typeof(DateTime?))]
        AttributDateHeureEnlevement, // A DEPRECATED - remplacé par Contexte.Missions.X[n].Ordres.Pickup.Execution
        [WorkflowSharpType(typeof(DateTime?))]
        AttributDateHeureLivraison, // A DEPRECATED - remplacé par Contexte.Missions.X[n].Ordres.Delivery.Execution
        [WorkflowSharpType(typeof(DateTime?))]
        AttributDateHeureSousEtat,
        [WorkflowSharpType(typeof(DateTime?))]
        AttributDateHeureEtatHistoriqueColis, // A DEPRECATED - remplacé par Contexte.Missions.X[n].Ordres.X[n].Colis.SousEtatDateHeure
        /// <summary>
        /// The three user action dates are nullable and independent of each other.
        /// </summary>
        [WorkflowSharpType(typeof(DateTime?))]
        AttributDateActionUtilisateur1,
        [WorkflowSharpType(typeof(DateTime?))]
        AttributDateActionUtilisateur2,
        [WorkflowSharpType(typeof(DateTime?))]
        AttributDateActionUtilisateur3,
        /// <summary>
        /// Members with no WorkflowSharpType declare no type here. Their type is decided where the
        /// enum is read.
        /// </summary>
        AttributNotes,
        AttributEmailIndividu,
        AttributFaxIndividu,
        AttributTelephone1Individu, // A DEPRECATED - remplacé par les fonctions génériques UpdateTelephone
        AttributTelephone2Individu, // A DEPRECATED - remplacé par les fonctions génériques UpdateTelephone
        AttributTelephone3Individu, // A DEPRECATED - remplacé par les fonctions génériques UpdateTelephone
        AttributNote1Individu,
        AttributNote2Individu,
        AttributNote3Individu,
        AttributNote4Individu,
        AttributNote5Individu,
        AttributNote6Individu,
        AttributTelephone1DonneurOrdre,
        AttributTelephone2DonneurOrdre,
        AttributTelephone3DonneurOrdre,
        AttributEmailDonneurOrdre,
        AttributFaxDonneurOrdre,
        AttributNomDonneurOrdre,
        AttributLangueDonneurOrdre,
        /// <summary>
        /// Only the current password and the identifier are custom handled.
        /// AttributNouveauMotDePasseDonneurOrdre has no attribute.
        /// </summary>
        [WorkflowCustomHandledType]
        AttributMotDePasseDonneurOrdre,
        AttributNouveauMotDePasseDonneurOrdre,
        [WorkflowCustomHandledType]
        AttributIdentifiantDonneurOrdre,
        AttributReference1DonneurOrdre,
        AttributReference2DonneurOrdre,
        AttributReference3DonneurOrdre,
        /// <summary>
        /// bool? keeps three states: true, false and not set. Do not collapse these to bool.
        /// </summary>
        [WorkflowSharpType(typeof(bool?))]
        AttributCommunicationParEmailDonneurOrdre,
        [WorkflowSharpType(typeof(bool?))]
        AttributCommunicationParFaxDonneurOrdre,
        [WorkflowSharpType(typeof(bool?))]
        AttributCommunicationParSmsDonneurOrdre,
        /// <summary>
        /// Typed with the Gender enum.
        /// </summary>
        [WorkflowSharpType(typeof(Gender))]
        AttributGenreDonneurOrdre,
        AttributNumeroTvaIntraCommunautaireDonneurOrdre,
        AttributSocieteDonneurOrdre,
        AttributContactDonneurOrdre,
        AttributNumeroRueDonneurOrdre,
        AttributRueDonneurOrdre,
        AttributAdresse1DonneurOrdre,
        AttributAdresse2DonneurOrdre,
        AttributComplementAdresse1DonneurOrdre,
        AttributComplementAdresse2DonneurOrdre,
        AttributComplementAdresse3DonneurOrdre,
        AttributComplementAdresse4DonneurOrdre,
        AttributCodePostalDonneurOrdre,
        AttributVilleDonneurOrdre,
        AttributPaysDonneurOrdre,
        /// <summary>
        /// City ids are nullable int, null meaning none.
        /// </summary>
        [WorkflowSharpType(typeof(int?))]
        AttributIdVilleDonneurOrdre,
        /// <summary>
        /// Non-nullable decimal: unset distance reads as 0.
        /// </summary>
        [WorkflowSharpType(typeof(decimal))]
        AttributDistanceOrdre,
        /// <summary>
        /// Pagination index and total are separate nullable ints. Nothing here ties the index to be
        /// below the total.
        /// </summary>
        [WorkflowSharpType(typeof(int?))]
        AttributIndexPaginationMissionDonneurOrdre,
        [WorkflowSharpType(typeof(int?))]
        AttributTotalPaginationMissionDonneurOrdre,
        AttributCodeSecteurEnlevement,
        AttributCodeSecteurLivraison,
        [WorkflowSharpType(typeof(int?))]
        AttributIdVilleEnlevement,
        [WorkflowSharpType(typeof(int?))]
        AttributIdVilleLivraison,
        /// <summary>
        /// Plain bool flags: a favorite is saved only when set to true.
        /// </summary>
        [WorkflowSharpType(typeof(bool))]
        AttributSauvegarderAdresseEnlevementEnFavori,
        [WorkflowSharpType(typeof(bool))]
        AttributSauvegarderAdresseLivraisonEnFavori,
        AttributFaxEnlevement,
        AttributFaxLivraison,
        FiltreTrackId, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.X[n].TrackIdFilter
        /// <summary>
        /// A and B are single nullable ids, distinct from the list-typed address filters.
        /// </summary>
        [WorkflowSharpType(typeof(int?))]
        AttributIdAdresseA, // A DEPRECATED - remplacé par OT.AdressePickup.Attributes[IDADRESSE]
        [WorkflowSharpType(typeof(int?))]
        AttributIdAdresseB, // A DEPRECATED - remplacé par OT.AdresseDelivery.Attributes[IDADRESSE]

        /// <summary>
        /// Nullable end dates: null means no end set.
        /// </summary>
        [WorkflowSharpType(typeof(DateTime?))]
        AttributDateEtHeureFinEnlevement, // A DEPRECATED
        [WorkflowSharpType(typeof(DateTime?))]
        AttributDateEtHeureFinLivraison, // A DEPRECATED
        [WorkflowCustomHandledType]
        AttributIdentifiantConnexion, // A DEPRECATED - migré en contexte
        [WorkflowCustomHandledType]
        AttributMotDePasseConnexion, // A DEPRECATED - migré en contexte
        /// <summary>
        /// Family filters for services come as an inclusion and exclusion pair of
        /// List&lt;string&gt;.
        /// </summary>
        [WorkflowSharpType(typeof(List<string>))]
        FiltreCodeFamillePrestationPourInclusion, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Prestations.X[n].CodeFamille
        [WorkflowSharpType(typeof(List<string>))]
        FiltreCodeFamillePrestationPourExclusion, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Prestations.X[n].CodeFamille
        /// <summary>
        /// Shares the {Contexte.Client.Libelle} form with the client code members but is a list.
        /// </summary>
        [WorkflowTag("{Contexte.Client.Libelle}")]
        [WorkflowSharpType(typeof(List<string>))]
        FiltreLibelleClient, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.Client.LibelleFilter
        /// <summary>
        /// Tri* members take SortDirectionEnum. Several can be set at once, and the order in which
        /// they combine is not fixed by this enum.
        /// </summary>
        [WorkflowSharpType(typeof(SortDirectionEnum))]
        TriCodeClient, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.Client.CodeSort
        [WorkflowSharpType(typeof(SortDirectionEnum))]
        TriLibelleClient, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.Client.LibelleSort
        /// <summary>
        /// The Utc suffix marks these dates as UTC. Mixing local times into them shifts the range
        /// by the local offset.
        /// </summary>
        [WorkflowSharpType(typeof(DateTime?))]
        FiltreDateHeureDebutDeclarationTempsDeServiceUtc, // A SUPPRIMER remplacé par fonctions génériques de suppression
        [WorkflowSharpType(typeof(DateTime?))]
        FiltreDateHeureFinDeclarationTempsDeServiceUtc, // A SUPPRIMER remplacé par fonctions génériques de suppression
        /// <summary>
        /// These members carry whole typed lists, such as Deposit, UpdateSubService,
        /// VehicleTypeResource and CustomOrderParameterCache, rather than scalar values.
        /// </summary>
        [WorkflowSharpType(typeof(List<Deposit>))]
        AttributConsignes, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Deposits
        [WorkflowSharpType(typeof(List<UpdateSubService>))]
        AttributSousPrestations, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Prestations.X[n].RelatedSubServices
        [WorkflowSharpType(typeof(List<VehicleTypeResource>))]
        AttributTypesVehiculeDisponibles, // A SUPPRIMER Remplacé par Contexte.Missions.X[n].AvailableVehicleTypesId
        /// <summary>
        /// The client, service and subcontractor EDI parameters use the same cache type and differ
        /// only by member.
        /// </summary>
        [WorkflowSharpType(typeof(List<CustomOrderParameterCache>))]
        AttributParametresEdiClient, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.X[n].ClientEdiParameters
        [WorkflowSharpType(typeof(List<CustomOrderParameterCache>))]
        AttributParametresEdiPrestation, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.X[n].PrestationEdiParameters
        [WorkflowSharpType(typeof(List<CustomOrderParameterCache>))]
        AttributParametresEdiSousTraitant, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.X[n].SubcontractorEdiParameters
        /// <summary>
        /// Planning ids are strings, both as List&lt;string&gt; filters and as single string
        /// attributes, unlike most other ids, which are int.
        /// </summary>
        [WorkflowSharpType(typeof(List<string>))]
        FiltreIdPlanningRendezVous, // A SUPPRIMER remplacé par Contexte.Missions.Filters.IdPlanning
        [WorkflowSharpType(typeof(string))]
        AttributIdPlanningRendezVous, // A SUPPRIMER remplacé par ChangeTransportOrderRendezVousPlanningAttribut, ChangeTransportOrderAddressRendezVousPlanningAttribut, ChangeVoucherRendezVousPlanningAttribut
        /// <summary>
        /// The Utc planning availability window is nullable at both ends.
        /// </summary>
        [WorkflowSharpType(typeof(DateTime?))]
        AttributDateDebutDisponibilitePlanningUtc, // A SUPPRIMER remplacé par Contexte.Missions.X[n].OperationalPlanningFilter.StartDateFilter
        [WorkflowSharpType(typeof(DateTime?))]
        AttributDateFinDisponibilitePlanningUtc, // A SUPPRIMER remplacé par Contexte.Missions.X[n].OperationalPlanningFilter.EndDateFilter
        AttributLibellePlanning, // A SUPPRIMER remplacé par Contexte.Missions.X[n].OperationalPlanningFilter.LabelFilter
        [WorkflowSharpType(typeof(int?))]
        AttributNombreSemainePlanningPublie, // A SUPPRIMER remplacé par Contexte.Missions.X[n].OperationalPlanningFilter.NumberOfPublishedWeeksFilter
        /// <summary>
        /// AttributIdsClients and FiltreIdsClients share a label and a List&lt;string&gt; type.
        /// Only the member distinguishes attribute from filter.
        /// </summary>
        [WorkflowSharpType(typeof(List<string>))]
        [WorkflowLocalization("Dispatch.BusinessEntities.Customer.Customer")]
        AttributIdsClients, // A SUPPRIMER remplacé par Contexte.Missions.X[n].OperationalPlanningFilter.ClientsIdFilter
        [WorkflowLocalization("Dispatch.BusinessEntities.Customer.Customer")]
        [WorkflowSharpType(typeof(List<string>))]
        FiltreIdsClients, // A SUPPRIMER remplacé par Contexte.Missions.X[n].OperationalPlanningFilter.ClientsIdFilter
        /// <summary>
        /// bool? leaves "active", "inactive" and "no filter" distinct.
        /// </summary>
        [WorkflowSharpType(typeof(bool?))]
        FiltrePlanningActif, // A SUPPRIMER remplacé par Contexte.Missions.X[n].OperationalPlanningFilter.EnabledFilter
        [WorkflowSharpType(typeof(SortDirectionEnum))]
        TriLibellePlanning, // A SUPPRIMER remplacé par Contexte.Missions.X[n].OperationalPlanningFilter.OperationalPlanningLabel
        FiltreLibellePlanning, // A SUPPRIMER remplacé par Contexte.Missions.X[n].OperationalPlanningFilter.LabelFilter
        /// <summary>
        /// The offer window dates are UTC and nullable.
        /// </summary>
        [WorkflowSharpType(typeof(DateTime?))]
        AttributDateDebutOffrePlanningUtc, // A SUPPRIMER remplacé par ChangeTransportOrderRendezVousPlanningAttribut, ChangeTransportOrderAddressRendezVousPlanningAttribut, ChangeVoucherRendezVousPlanningAttribut
        [WorkflowSharpType(typeof(DateTime?))]
        AttributDateFinOffrePlanningUtc, // A SUPPRIMER remplacé par ChangeTransportOrderRendezVousPlanningAttribut, ChangeTransportOrderAddressRendezVousPlanningAttribut, ChangeVoucherRendezVousPlanningAttribut
        [WorkflowSharpType(typeof(DateTime?))]
        FiltreDateDebutOffrePlanningUtc, // A SUPPRIMER remplacé par GetPlanningUnavailabilities/GetPlanningOfferOccurrences
        [WorkflowSharpType(typeof(DateTime?))]
        FiltreDateFinOffrePlanningUtc, // A SUPPRIMER remplacé par GetPlanningUnavailabilities/GetPlanningOfferOccurrences
        /// <summary>
        /// Plain bool: unset means not closed.
        /// </summary>
        [WorkflowSharpType(typeof(bool))]
        AttributOffrePlanningFerme, // A SUPPRIMER remplacé par ChangeTransportOrderRendezVousPlanningAttribut, ChangeTransportOrderAddressRendezVousPlanningAttribut, ChangeVoucherRendezVousPlanningAttribut
        /// <summary>
        /// Non-nullable decimal quantity: unset reads as 0.
        /// </summary>
        [WorkflowSharpType(typeof(decimal))]
        AttributQuantiteOffrePlanning, // deprecated
        [WorkflowSharpType(typeof(List<string>))]
        FiltreIdOffrePlanningRendezVous, // A SUPPRIMER remplacé par Contexte.Missions.Filters.IdOffrePlanningRendezVous
        [WorkflowSharpType(typeof(string))]
        AttributIdOffrePlanningRendezVous, // A SUPPRIMER remplacé par ChangeTransportOrderRendezVousPlanningAttribut, ChangeTransportOrderAddressRendezVousPlanningAttribut, ChangeVoucherRendezVousPlanningAttribut
        /// <summary>
        /// Week number and year are separate nullable ints and only make sense together.
        /// </summary>
        [WorkflowSharpType(typeof(int?))]
        AttributNumeroSemaineFavoritePlanning, // A SUPPRIMER remplacé par Contexte.Missions.X[n].OperationalPlanningFilter.SelectedPlanningWeekNumber
        [WorkflowSharpType(typeof(int?))]
        AttributAnneeSemaineFavoritePlanning, // A SUPPRIMER remplacé par Contexte.Missions.X[n].OperationalPlanningFilter.SelectedPlanningWeekYear
        [WorkflowSharpType(typeof(List<string>))]
        FiltreIdReservationPlanningRendezVous, // A SUPPRIMER remplacé par Contexte.Missions.Filters.IdReservationPlanningRendezVous
        [WorkflowSharpType(typeof(string))]
        AttributIdReservationPlanningRendezVous, // A SUPPRIMER remplacé par ChangeTransportOrderRendezVousPlanningAttribut, ChangeTransportOrderAddressRendezVousPlanningAttribut, ChangeVoucherRendezVousPlanningAttribut
        /// <summary>
        /// Typed with PlanningOfferReservationStatusEnum.
        /// </summary>
        [WorkflowSharpType(typeof(PlanningOfferReservationStatusEnum))]
        AttributStatutReservationPlanningRendezVous, // A SUPPRIMER remplacé par ValidatePlanningReservation/CancelPlanningReservation
        /// <summary>
        /// Typed with RequestApiDestinationEnum.
        /// </summary>
        [WorkflowSharpType(typeof(RequestApiDestinationEnum))]
        FiltreApi, // A SUPPRIMER remplacé par Contexte.Missions.Filters.ApiDestination
        /// <summary>
        /// No type attribute, like CodePrestationParDefautPourCreationDeMission.
        /// </summary>
        CodeDonneurOrdreParDefautPourCreationDeMission,
        [WorkflowSharpType(typeof(SortDirectionEnum))]
        TriNomAdresse, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.Sort
        [WorkflowSharpType(typeof(SortDirectionEnum))]
        TriNomVille, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.Sort
        [WorkflowSharpType(typeof(SortDirectionEnum))]
        TriNumeroMission, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.Sort
        [WorkflowSharpType(typeof(SortDirectionEnum))]
        TriCodeEtatOrdre, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.Sort
        [WorkflowSharpType(typeof(SortDirectionEnum))]
        TriDateHeurePrevueEnlevement, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.Sort
        [WorkflowSharpType(typeof(SortDirectionEnum))]
        TriDateHeurePrevueLivraison, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.Sort
        [WorkflowSharpType(typeof(List<int>))]
        FiltreIdAdressePrincipale, // A SUPPRIMER remplacé par Contexte.Missions.Filters.IdAdressePrincipaleFilter
        /// <summary>
        /// The configuration name and the barcode are separate strings that are set together for an
        /// order search.
        /// </summary>
        [WorkflowSharpType(typeof(string))]
        AttributNomConfigurationCodeABarresPourRechercheOrdre,
        [WorkflowSharpType(typeof(string))]
        AttributCodeABarresPourRechercheOrdre,
        [WorkflowSharpType(typeof(List<string>))]
        FiltreCodeColis,  // A SUPPRIMER remplacé par Contexte.Missions.X[n].Colis.CodeFilter
        [WorkflowSharpType(typeof(string))]
        AttributCodeColis,  // A SUPPRIMER remplacé par Contexte.Missions.X[n].Colis.Code
        [WorkflowSharpType(typeof(string))]
        AttributColisReference1,  // A SUPPRIMER remplacé par Contexte.Missions.X[n].Colis.Reference1
        [WorkflowSharpType(typeof(string))]
        AttributColisReference2,  // A SUPPRIMER remplacé par Contexte.Missions.X[n].Colis.Reference2
        [WorkflowSharpType(typeof(string))]
        AttributColisReference3,  // A SUPPRIMER remplacé par Contexte.Missions.X[n].Colis.Reference3
        [WorkflowSharpType(typeof(List<string>))]
        FiltreColisReference2,  // A SUPPRIMER remplacé par Contexte.Missions.X[n].Colis.Reference2Filter
        [WorkflowSharpType(typeof(List<string>))]
        FiltreColisReference3,  // A SUPPRIMER remplacé par Contexte.Missions.X[n].Colis.Reference3Filter
        [WorkflowSharpType(typeof(List<int>))]
        FiltreIdDevis,  // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.QuoteIdFilter
        [WorkflowSharpType(typeof(string))]
        AttributValeurARemplacer, // A DEPRECATED - remplacé par ReplaceValue
        /// <summary>
        /// Address ids come as a single int? attribute and a List&lt;int&gt; filter for each side.
        /// </summary>
        [WorkflowSharpType(typeof(int?))]
        AttributIdAdresseEnlevement, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.PickupAddressId
        [WorkflowSharpType(typeof(List<int>))]
        FiltreIdAdresseEnlevement,  // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.Pickup.IdAddressFilter
        [WorkflowSharpType(typeof(int?))]
        AttributIdAdresseLivraison, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.DeliveryAddressId
        [WorkflowSharpType(typeof(List<int>))]
        FiltreIdAdresseLivraison, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.Delivery.IdAddressFilter
        [WorkflowSharpType(typeof(string))]
        AttributCodeAdresseExterneEnlevement, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.Pickup.SpecificCode
        [WorkflowSharpType(typeof(List<string>))]
        FiltreCodeAdresseExterneEnlevement, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.Pickup.SpecificCodeFilter
        [WorkflowSharpType(typeof(string))]
        AttributCodeAdresseExterneLivraison, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.Delivery.SpecificCode
        [WorkflowSharpType(typeof(List<string>))]
        FiltreCodeAdresseExterneLivraison, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.Delivery.SpecificCodeFilter
        /// <summary>
        /// The file name attributes are plain strings for signature, photo and other files.
        /// </summary>
        [WorkflowSharpType(typeof(string))]
        AttributNomFichierSignature, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Documents.FilePath
        [WorkflowSharpType(typeof(string))]
        AttributNomFichierPhoto, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Documents.FilePath
        [WorkflowSharpType(typeof(string))]
        AttributNomFichierDivers, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Documents.FilePath
        /// <summary>
        /// Reference dates are a List&lt;string&gt;, not DateTime, while the from and to bounds
        /// below are nullable DateTime.
        /// </summary>
        [WorkflowSharpType(typeof(List<string>))]
        AttributRechercheDateDeReference, // A SUPPRIMER remplacé par Contexte.Missions.Filters.SearchedDateList
        [WorkflowSharpType(typeof(DateTime?))]
        AttributRechercheDateDebut, // A SUPPRIMER remplacé par Contexte.Missions.Filters.SearchFromDate
        [WorkflowSharpType(typeof(DateTime?))]
        AttributRechercheDateFin, // A SUPPRIMER remplacé par Contexte.Missions.Filters.SearchToDate
        /// <summary>
        /// Shuttle group ids are a List&lt;int&gt;.
        /// </summary>
        [WorkflowSharpType(typeof(List<int>))]
        FiltreIdGroupeOrdreRegulier, // A SUPPRIMER remplacé par Contexte.Missions.Filters.ShuttleGroupIdList
        /// <summary>
        /// The default is DepartureDate, not the first value of ShuttleScheduleDateModeEnum.
        /// Changing that default changes which schedule time the shuttle-group search matches
        /// against.
        /// </summary>
        [WorkflowSharpType(typeof(ShuttleScheduleDateModeEnum), ShuttleScheduleDateModeEnum.DepartureDate)]
        FiltreModeRechercheHoraireGroupeOrdreRegulier, // A SUPPRIMER remplacé par Contexte.Missions.Filters.ShuttleDateMode
        /// <summary>
        /// Tour and traction ids are non-nullable int, so unset reads as 0 rather than null.
        /// </summary>
        [WorkflowSharpType(typeof(int))]
        AttributIdTournee,
        [WorkflowSharpType(typeof(int))]
        AttributIdTraction,
        /// <summary>
        /// Non-nullable int, as for AttributIdOtRepresentantTournee.
        /// </summary>
        [WorkflowSharpType(typeof(int))]
        AttributIdOtRepresentantTraction, // Deprecated utilser AttributIdOtRepresentantTournee a la place
        [WorkflowSharpType(typeof(string))]
        AttributLibelleTraction, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Tournee.Label
        [WorkflowSharpType(typeof(List<int>))]
        FiltreIdTraction, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Tournee.IdsTourneeFilter
        /// <summary>
        /// This pair reuses the Login and Password label keys of DispatchMobileLogin and
        /// DispatchMobilePassword. Only the member distinguishes which account is meant.
        /// </summary>
        [WorkflowCustomHandledType]
        [WorkflowLocalization("Dispatch.Shared.Authentication.Login")]
        DispatchUserLogin, // A SUPPRIMER remplacé par Contexte.Clé.Identifiant
        [WorkflowLocalization("Dispatch.Shared.Authentication.Password")]
        [WorkflowCustomHandledType]
        DispatchUserPassword, // A SUPPRIMER remplacé par Contexte.Clé.MotDePasse
        /// <summary>
        /// A third login and password pair with the same two label keys.
        /// </summary>
        [WorkflowLocalization("Dispatch.Shared.Authentication.Login")]
        [WorkflowCustomHandledType]
        DispatchScanLogin, // A SUPPRIMER remplacé par Contexte.scan.Identifiant
        [WorkflowCustomHandledType]
        [WorkflowLocalization("Dispatch.Shared.Authentication.Password")]
        DispatchScanPassword, // A SUPPRIMER remplacé par Contexte.scan.MotDePasse
        /// <summary>
        /// Non-nullable int: 0 when unset.
        /// </summary>
        [WorkflowSharpType(typeof(int))]
        AttributIdOtRepresentantTournee, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Tournee.CourseId
        /// <summary>
        /// The default is DistributionModeEnum.None, so the filter has an explicit starting value
        /// rather than relying on the enum's zero value.
        /// </summary>
        [WorkflowSharpType(typeof(DistributionModeEnum), DistributionModeEnum.None)]
        FiltreModeDeDistribution, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.DispatchModeFilter
        [WorkflowSharpType(typeof(List<string>))]
        FiltreCodeABarres, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.BarcodeFilter
        /// <summary>
        /// Plain bool: excluded only when set to true.
        /// </summary>
        [WorkflowSharpType(typeof(bool))]
        ExclureOrdreRepresentantLaTournee, // A SUPPRIMER remplacé par Contexte.Missions.DispatchCriteria.ExcludedTSP
        /// <summary>
        /// Calendar and action dates are nullable: null means no bound.
        /// </summary>
        [WorkflowSharpType(typeof(DateTime?))]
        FiltreDateCalendrier, // A SUPPRIMER remplacé par fonction chauffeur et fonctions de conversion de dates externes
        [WorkflowSharpType(typeof(DateTime?))]
        FiltreDateActionDebut, // A SUPPRIMER remplacé par Contexte.Missions.X[n].MissionsDate
        [WorkflowSharpType(typeof(DateTime?))]
        FiltreDateActionFin, // A SUPPRIMER remplacé par Contexte.Missions.X[n].MissionsDate
        [WorkflowSharpType(typeof(bool))]
        DesactiverFiltreOrdreEnCours, // A DEPRECATED
        /// <summary>
        /// The driver id filter is a List&lt;int&gt; and the vehicle filter a List&lt;string&gt; of
        /// codes.
        /// </summary>
        [WorkflowSharpType(typeof(List<int>))]
        FiltreIdIndividu, // A SUPPRIMER remplacé par Contexte.Missions.Filters.DriversIdFilter
        [WorkflowSharpType(typeof(List<string>))]
        FiltreCodeVehicule, // A SUPPRIMER remplacé par Contexte.Missions.Filters.VehiclesCodeFilter
        /// <summary>
        /// Two separate bools cover automatic SMS from the flow and SMS from dispatch. Both default
        /// to false.
        /// </summary>
        [WorkflowSharpType(typeof(bool))]
        AttributDesactiverEnvoiSmsAutomatiqueDepuisFlow, // A DEPRECATED
        [WorkflowSharpType(typeof(bool))]
        AttributDesactiverEnvoiSmsDepuisDispatch, // A SUPPRIMER
        /// <summary>
        /// The language is a plain string with no listed values.
        /// </summary>
        [WorkflowSharpType(typeof(string))]
        AttributLangueCourante, // A DEPRECATED
        /// <summary>
        /// The planned delivery date range is nullable at both ends.
        /// </summary>
        [WorkflowSharpType(typeof(DateTime?))]
        FiltreDebutDateLivraisonPrevue, // A DEPRECATED
        [WorkflowSharpType(typeof(DateTime?))]
        FiltreFinDateLivraisonPrevue, // A DEPRECATED
        /// <summary>
        /// Non-nullable int: 0 when unset.
        /// </summary>
        [WorkflowSharpType(typeof(int))]
        AttributIdManutentionnaire, // A SUPPRIMER remplacé par fonctions génériques
        [WorkflowSharpType(typeof(InclusionEnum))]
        FiltreOrdreDansUneTournee, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.SheetsFilter
        /// <summary>
        /// Plain bool: unset means not a quote.
        /// </summary>
        [WorkflowSharpType(typeof(bool))]
        AttributIsQuote, // A DEPRECATED remplacé par metier CloneTransportOrder()
        /// <summary>
        /// bool? keeps "not set" apart from false.
        /// </summary>
        [WorkflowSharpType(typeof(bool?))]
        SendOperationsImmediately, // A SUPPRIMMER remplacé par IAppState/IProcessState.SendOperationImmediately
        /// <summary>
        /// The driver pagination index and total are separate nullable ints, like the donneur
        /// d'ordre pair above.
        /// </summary>
        [WorkflowSharpType(typeof(int?))]
        AttributIndexPaginationMissionChauffeur, // A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.SortedMissions.X[n].Pagination.Index
        [WorkflowSharpType(typeof(int?))]
        AttributTotalPaginationMissionChauffeur,// A SUPPRIMER remplacé par Contexte.Missions.X[n].Ordres.SortedMissions.X[n].Pagination.Total
        /// <summary>
        /// This and the next member come last. Numbers assigned so far only stay stable while new
        /// members are appended after them.
        /// </summary>
        [WorkflowSharpType(typeof(DateTime?))]
        FilterStatisticsFromDate, // A DEPRECATED remplacé par AttributRechercheDateDebut
        [WorkflowSharpType(typeof(DateTime?))]
        FilterStatisticsToDate, // A DEPRECATED remplacé par AttributRechercheDateFin
    }
}
