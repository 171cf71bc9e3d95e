using System;

namespace TorreRix.Engine
{
    /// <summary>
    /// Each member has an explicit number that runs without gaps from 0 to 72. Add new actions at
    /// the end with the next number, and never renumber or reuse a value. Any stored or exchanged
    /// integer would otherwise be read back as a different action.
    /// </summary>
    public enum ActionARealiserEnum
    {
        /// <summary>
        /// A value of 0 is default(ActionARealiserEnum), so an unset field or a missing numeric
        /// value reads as NonDefini, not as a real action.
        /// </summary>
        NonDefini = 0,
        /// <summary>
        /// Attribuer l'ordre ŕ un véhicule
        /// </summary>
        AttributionVehicule = 1,
        /// <summary>
        /// Position libre du chauffeur
        /// </summary>
        WaypointTracking = 2,
        /// <summary>
        /// Anomalie constatée sur le terrain
        /// </summary>
        WaypointAnomalie = 3,
        /// <summary>
        /// Signature d'un document
        /// </summary>
        WaypointSignature = 4,
        /// <summary>
        /// Commentaire quelconque
        /// </summary>
        WaypointCommentaire = 5,
        /// <summary>
        /// Enlevement smart
        /// </summary>
        WaypointEnlevementColis = 6,
        /// <summary>
        /// Livraison smart
        /// </summary>
        WaypointLivraisonColis = 7,
        /// <summary>
        /// Anomalie smart
        /// </summary>
        WaypointAnomalieColis = 8,
        /// <summary>
        /// Fin de tracking sur la tournée
        /// </summary>
        WaypointFinDeTracking = 9,
        /// <summary>
        /// Stocke le fait que le chauffeur a charge tous les colis et/ou palettes, s'il a eu besoin de faire du scan
        /// </summary>
        AjouterColisOrdre = 10,
        /// <summary>
        /// Déclare un évènement sur l'ordre impossible ŕ résoudre parce que l'opération concerne un colis unique 
        /// </summary>
        AnomalieOrdre = 11,
        /// <summary>
        /// Déclare un évènement sur l'ordre possible ŕ résoudre parce que l'opération concerne un colis unique 
        /// </summary>
        LitigeOrdre = 12,
        /// <summary>
        /// Le chauffeur accepte l'ordre
        /// </summary>
        AccepterOrdre = 13,
        /// <summary>
        /// Le chauffeur refuse l'ordre
        /// </summary>
        RefuserOrdre = 14,
        /// <summary>
        /// Enlever tous les colis de l'ordre, et place le sous-état de départ'
        /// </summary>
        EnleverOrdre = 15,
        /// <summary>
        /// Livrer tous les colis de l'ordre
        /// </summary>
        LivrerOrdre = 16,
        /// <summary>
        /// Changer le sous-état de l'ordre
        /// </summary>
        ChangerSousEtatOrdre = 17,
        /// <summary>
        /// Attache un fichier sur l'ordre
        /// </summary>
        EnvoyerFichierOrdre = 18,
        /// <summary>
        /// Envoyer la signature sur l'ordre
        /// </summary>
        EnvoyerSignatureOrdre = 19,
        /// <summary>
        /// Envoyer la photo sur l'ordre
        /// </summary>
        EnvoyerPhotoOrdre = 20,
        /// <summary>
        /// Modifier le paramétre EDI sur l'ordre
        /// </summary>
        ModifierParametreEDIOrdre = 21,
        /// <summary>
        /// Changer le commentaire de l'ordre
        /// </summary>
        ModifierCommentaireOrdre = 22,
        /// <summary>
        /// Enlever un colis individuellement
        /// </summary>
        EnleverColis = 23,
        /// <summary>
        /// Livrer un colis individuellement 
        /// </summary>
        LivrerColis = 24,
        /// <summary>
        /// Changer l'état du colis
        /// </summary>
        ChangerEtatColis = 25,
        /// <summary>
        /// Modifier le récépissé
        /// </summary>
        ModifierRecepisse = 26,
        /// <summary>
        /// Modifier la référence1
        /// </summary>
        ModifierReference1 = 27,
        /// <summary>
        /// Modifier la référence 2
        /// </summary>
        ModifierReference2 = 28,
        /// <summary>
        /// Modifier la référence 3
        /// </summary>
        ModifierReference3 = 29,
        /// <summary>
        /// Modifier le commentaire d'enlevement
        /// </summary>
        ModifierCommentaireEnlevement = 30,
        /// <summary>
        /// Modifier le commentaire de livraison
        /// </summary>
        ModifierCommentaireLivraison = 31,
        /// <summary>
        /// Modifier la marge d'enlevement
        /// </summary>
        ModifierEmargeEnlevement = 32,
        /// <summary>
        /// Modifier la marge de livraison
        /// </summary>
        ModifierEmargeLivraison = 33,
        /// <summary>
        /// Modifier le colis
        /// </summary>
        ModifierColisOrdre = 34,
        /// <summary>
        /// Modifier l'adresse d'enlevement
        /// </summary>
        ModifierAdresseEnlevement = 35,
        /// <summary>
        /// Modifier l'adresse de livraison
        /// </summary>
        ModifierAdresseLivraison = 36,
        /// <summary>
        /// Modifier le contact d'enlevement'
        /// </summary>
        ModifierContactEnlevement = 37,
        /// <summary>
        /// Modifier le contact de livraison
        /// </summary>
        ModifierContactLivraison = 38,
        /// <summary>
        /// Modifier l'encombrement de l'ordre
        /// </summary>
        ModifierEncombrementOrdre = 39,
        /// <summary>
        /// Modifier le statut transport sécurisé
        /// </summary>
        ModifierStatutTransportSecurise = 40,
        /// <summary>
        /// Modifier les notes
        /// </summary>
        ModifierNotes = 41,
        /// <summary>
        /// Déclarer une interaction avec le TDS (Toll Data Service)
        /// </summary>
        DeclarerEvenementTDS = 42,
        /// <summary>
        /// Déclarer une furniture dans le cadre du TDS
        /// </summary>
        DeclarerValeurTDS = 43,
        /// <summary>
        /// Déclarer une absence du chauffeur ŕ une tournée d'enlevement
        /// </summary>
        DeclarerAbsence = 44,
        /// <summary>
        /// Envoyer un message au donneur d'ordre
        /// </summary>
        EnvoyerUnMessage = 45,
        /// <summary>
        /// Envoyer un message au donneur d'ordre via chat
        /// </summary>
        EnvoyerUnMessageViaChat = 46,
        /// <summary>
        /// Idem parent action if possible (for sub actions)
        /// </summary>
        IdemParent = 47,
        /// <summary>
        /// Créer une mission
        /// </summary>
        CreerMission = 48,
        /// <summary>
        /// Annulation d'un scan (dans le mode scan sécurisé)
        /// </summary>
        ScanAnnulation = 49,
        /// <summary>
        /// Supprimer un colis d'un ordre
        /// </summary>
        SupprimerColisOrdre = 50,
        /// <summary>
        /// Modifier le vehicule de l'ordre (si on est exploitant et non chauffeur)
        /// </summary>
        ModifierVehiculeOrdre = 51,
        /// <summary>
        /// Modifier le statut lecture (mabij) de l'ordre quand l'utilisateur a lu les info et les a pris en compte
        /// </summary>
        ModifierStatutLectureOrdre = 52,
        /// <summary>
        /// Modifier les SousMessageries et les types de véhicules disponibles pour l'ordre et ses sous-ordres
        /// </summary>
        ModifierTypesVehiculeDisponibles = 53,
        /// <summary>
        /// Modifier l'email d'un destinataire ou d'un prestataire en plus de l'email de l'utilisateur connecté lors de l'exploitation des métiers
        /// </summary>
        ModifierEmailIndividu = 54,
        /// <summary>
        /// Modifier le numéro de fax d'un destinataire ou d'un prestataire en plus de l'email de l'utilisateur connecté lors de l'exploitation des métiers
        /// </summary>
        ModifierFaxIndividu = 55,
        /// <summary>
        /// Modifier le numéro téléphone 1 d'un destinataire ou d'un prestataire en plus de l'email de l'utilisateur connecté lors de l'exploitation des métiers
        /// </summary>
        ModifierTelephone1Individu = 56,
        /// <summary>
        /// Modifier le numéro téléphone 2 d'un destinataire ou d'un prestataire en plus de l'email de l'utilisateur connecté lors de l'exploitation des métiers
        /// </summary>
        ModifierTelephone2Individu = 57,
        /// <summary>
        /// Modifier le numéro téléphone 3 d'un destinataire ou d'un prestataire en plus de l'email de l'utilisateur connecté lors de l'exploitation des métiers
        /// </summary>
        ModifierTelephone3Individu = 58,
        /// <summary>
        /// Modifier la noteLibre 1 d'un destinataire ou d'un prestataire en plus de l'email de l'utilisateur connecté lors de l'exploitation des métiers
        /// </summary>
        ModifierNote1Individu = 59,
        /// <summary>
        /// Modifier la noteLibre 2 d'un destinataire ou d'un prestataire en plus de l'email de l'utilisateur connecté lors de l'exploitation des métiers
        /// </summary>
        ModifierNote2Individu = 60,
        /// <summary>
        /// Modifier la noteLibre 3 d'un destinataire ou d'un prestataire en plus de l'email de l'utilisateur connecté lors de l'exploitation des métiers
        /// </summary>
        ModifierNote3Individu = 61,
        /// <summary>
        /// Modifier la noteLibre 4 d'un destinataire ou d'un prestataire en plus de l'email de l'utilisateur connecté lors de l'exploitation des métiers
        /// </summary>
        ModifierNote4Individu = 62,
        /// <summary>
        /// Modifier la noteLibre 5 d'un destinataire ou d'un prestataire en plus de l'email de l'utilisateur connecté lors de l'exploitation des métiers
        /// </summary>
        ModifierNote5Individu = 63,
        /// <summary>
        /// Modifier la noteLibre 6 d'un destinataire ou d'un prestataire en plus de l'email de l'utilisateur connecté lors de l'exploitation des métiers
        /// </summary>
        ModifierNote6Individu = 64,
        /// <summary>
        /// Modifier la distance de l'ordre
        /// </summary>
        ModifierDistanceOrdre = 65,
        /// <summary>
        /// Modifier la sous-prestation de l'ordre
        /// </summary>
        ModifierSousPrestationOrdre = 66,
        /// <summary>
        /// Modifier les consignes de l'ordre
        /// </summary>
        ModifierConsignesOrdre = 67,
        /// <summary>
        /// Validation des consignes de la commande
        /// </summary>
        CompenserConsignesAdresses = 68,
        /// <summary>
        /// Associer une réservation avec l'ordre en cours (Récupérée sur Doorway)
        /// </summary>
        RendezVousAssocierReservation = 69,
        /// <summary>
        /// This and the next member have no summary. Their names are the only description, and
        /// their numbers continue the sequence, so they must keep 70 and 71.
        /// </summary>
        ModifierHorairePrevuEnlevement = 70,
        ModifierHorairePrevuLivraison = 71,
        /// <summary>
        /// Prendre soin du package (assurer, enregistrer un incident...)
        /// </summary>
        CreatePackageCare = 72,
    }

    /// <summary>
    /// The 0 member is the default. A field that is never assigned therefore yields NonDefini,
    /// never CreerMission.
    /// </summary>
    public enum ActionEntityNotFoundBehaviourEnum
    {
        NonDefini = 0,
        /// <summary>
        /// This shares its name with ActionARealiserEnum.CreerMission but not its number, which is
        /// 48 there. Convert between the two enums by name, never by casting the integer.
        /// </summary>
        CreerMission = 1
    }


    /// <summary>
    /// Gauche is 0, so an unset alignment falls back to left. Centre comes last with 2, so code
    /// must not assume the numbers follow visual left-to-right order.
    /// </summary>
    public enum AlignementHorizontalEnum
    {
        Gauche = 0,
        Droite = 1,
        Centre = 2,
    }

    /// <summary>
    /// GoogleMaps is 0 and is therefore the source used when no value has been set.
    /// </summary>
    public enum CartographySourceEnum
    {
        GoogleMaps = 0,
        DrarenoMaps = 1,
        Here = 2,
    }

    /// <summary>
    /// The numbers are set by hand and do not follow the declaration order. For example,
    /// AnnonceChargementAttribution = 10 is declared after AnnonceLivraisonAttribution = 11.
    /// Enum.GetValues lists members by value, not by position in the source, so any code that
    /// depends on order must sort or name members explicitly. The set has gaps: only 0, 2, 3, 4,
    /// 10, 11, 12 and 15 are defined. A cast from an int in a gap still succeeds but matches no
    /// member, so check with Enum.IsDefined where the number comes from outside.
    /// </summary>
    public enum CommunicationDocumentTypeEnum
    {
        /// <summary>
        /// Inconnu / Non assigné / Aucun choix particulier
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Prise en charge d'une course (EMC)
        /// </summary>
        PriseEnChargeAttribution = 2,
        /// <summary>
        /// Livraison prévue à HH:mm pour une course (Attribution ENL/LIV) & (Cloture ENL)
        /// </summary>
        AnnonceLivraisonAttribution = 11,
        /// <summary>
        /// Chargement prévu réalisé pour une course & (Cloture ENL)
        /// </summary>
        AnnonceChargementAttribution = 10,
        /// <summary>
        /// Enlevement en cours pour une course
        /// </summary>
        Enlevement = 3,
        /// <summary>
        /// Prevenir que le chauffeur a terminé sont enlevement et qu'il allait livrer
        /// </summary>
        PrevenirContactLivraisonQuandEnlevement = 15,
        /// <summary>
        /// Livraison en cours pour une course
        /// </summary>
        Livraison = 4,
        /// <summary>
        /// Complément pour message sous état particulier (Enlevement/Livraison)
        /// </summary>
        SousEtat = 12,
    }

    /// <summary>
    /// Mode de comparaison pour les conditions
    /// </summary>
    public enum CompareMode
    {
        /// <summary>
        /// The values 0 to 5 are the ordering comparisons. Greater/Smaller and their OrEqual forms
        /// only make sense for values that can be ordered.
        /// </summary>
        Equal = 0,
        NotEqual = 1,
        Greater = 2,
        GreaterOrEqual = 3,
        Smaller = 4,
        SmallerOrEqual = 5,
        /// <summary>
        /// liste intersect valeur
        /// </summary>
        Intersect = 6,
        /// <summary>
        /// liste not intersect valeur
        /// </summary>
        NotIntersect = 7,
        /// <summary>
        /// The four prefix and suffix modes come in pairs. NotStartsWith and NotEndsWith are the
        /// negations of StartsWith and EndsWith, with numbers 10 and 11 rather than next to their
        /// positive forms.
        /// </summary>
        StartsWith = 8,
        EndsWith = 9,
        NotStartsWith = 10,
        NotEndsWith = 11,
        /// <summary>
        /// liste intersect all valeurs 
        /// </summary>
        IntersectAll = 12,
        /// <summary>
        /// Modulo/NotModulo and IsMultipleOf/IsNotMultipleOf are separate members with their own
        /// numbers. Keep all four numbers fixed even where two of them appear to test the same
        /// thing.
        /// </summary>
        Modulo = 13,
        NotModulo = 14,
        IsMultipleOf = 15,
        IsNotMultipleOf = 16,
        /// <summary>
        /// StringContainsOrEmpty is a separate value from StringContains, so the empty case is
        /// chosen by the mode and not by the compared text.
        /// </summary>
        StringContains = 17,
        StringContainsOrEmpty = 18,
    }

    /// <summary>
    /// Conditionnement du TBU
    /// </summary>
    public enum ConditionEnum
    {
        /// <summary>
        /// Condition d'action
        /// </summary>
        Si = 0,
        /// <summary>
        /// Condition d'action alternative
        /// </summary>
        SinonSi = 1,
        /// <summary>
        /// Action si la condition est fausse
        /// </summary>
        Sinon = 2,
    }

    /// <summary>
    /// Evènements disponibles sur un controle graphique
    /// </summary>
    public enum ControlEventTypeEnum
    {
        /// <summary>
        /// Aucun
        /// </summary>
        None = 0,
        /// <summary>
        /// Bouton clické
        /// </summary>
        Click = 1,
        /// <summary>
        /// Bouton double clické
        /// </summary>
        DoubleClick = 2,
        /// <summary>
        /// Checkbox check/uncheck
        /// </summary>
        CheckedChange = 3,
        /// <summary>
        /// Modification de la valeur d'un numéric upDown
        /// </summary>
        UpdateCurrentValue = 4,
        /// <summary>
        /// Perte du focus / saisie finie pour le controle texte
        /// </summary>
        FocusLost = 5,
        /// <summary>
        /// touche entrée appuyée pour le controle texte
        /// </summary>
        EnterKeyPressed = 6,
        /// <summary>
        /// Prise photo
        /// </summary>
        PhotoTaken = 7,
        /// <summary>
        /// Fichier choisi
        /// </summary>
        FileChoosed = 8,
        /// <summary>
        /// Like the members that follow without a summary (15 to 18 and 25), this keeps its fixed
        /// number. Event types must be appended with the next free value, 28, and never inserted in
        /// between.
        /// </summary>
        Cancel = 9,
        /// <summary>
        /// Actions de type refresh (on met la ListeMere ŕ jour)
        /// </summary>
        Refresh = 10,
        /// <summary>
        /// Actions de type home (on redirige vers le menu principal)
        /// </summary>
        Home = 11,
        /// <summary>
        /// Actions de type ok
        /// </summary>
        Ok = 12,
        /// <summary>
        /// Le clic sur gps Status affiche la liste des sattelites
        /// </summary>
        DisplayGpsStatus = 13,
        /// <summary>
        /// Modification de la valeur d'un textBox (chaque input utilisateur)
        /// </summary>
        TextChanged = 14,
        /// <summary>
        /// KeyDown, BackPressed, CloseModalForm and LoadNextControls take 15 to 18 in sequence,
        /// after TextChanged = 14.
        /// </summary>
        KeyDown = 15,
        BackPressed = 16,
        CloseModalForm = 17,
        LoadNextControls = 18,
        /// <summary>
        /// Dans le cadre des calendriers
        /// </summary>
        VisibleDatesChanged = 19,
        /// <summary>
        /// En mode autocompletion avec PropositionMode = Liste (nouveau mode),
        /// Event déclenché lorsqu'on a la liste des propositions déroulée et qu'on a cliqué sur un item
        /// </summary>
        AutocompleteItemChanged = 20,
        /// <summary>
        /// déclaration d'une iDataList
        /// </summary>
        OpenDataList = 21,
        /// <summary>
        /// Méthode de changement de l'ecran en cours lors de l'appuie pour tourner l'ecran
        /// </summary>
        ScreenOrientationChanged = 22,
        /// <summary>
        /// Pour signifier que le filtre d'affichage est fermé et qu'il faut synchroniser les valeurs avec les actions
        /// </summary>
        ScreenClosed = 23,
        /// <summary>
        /// Evénement sur click sur un point de la map
        /// </summary>
        MapPointClicked = 24,
        /// <summary>
        /// LaunchBarCode = 25 sits between MapPointClicked = 24 and TimerTick = 26. Renumbering it
        /// would shift what stored handlers refer to.
        /// </summary>
        LaunchBarCode = 25,
        /// <summary>
        /// Evénement utilisé pour lancer des actions sur un timer
        /// </summary>
        TimerTick = 26,
        /// <summary>
        /// Pour permettre de déclarer une action sur la valeur de l'item sélectionné par la touche entrée
        /// </summary>
        SelectedItemChanged = 27,
    }


    /// <summary>
    /// Chauffeur is 0, so a credential type that is never set reads as Chauffeur and not as an
    /// undefined value. There is no "none" member to tell the two cases apart.
    /// </summary>
    public enum CredentialTypeEnum
    {
        /// <summary>
        /// This member is 0 and is therefore the default for any unassigned CredentialTypeEnum
        /// field.
        /// </summary>
        Chauffeur = 0,
        Utilisateur = 1,
        /// <summary>
        /// Donneur d'ordre
        /// </summary>
        DonneurOrdre = 2,
        /// <summary>
        /// Exploitant logistique
        /// </summary>
        Exploitant = 3,
    }




    /// <summary>
    /// Portrait is 0 and is the default when no orientation has been given. Only two values exist,
    /// so a boolean-like test against Paysage covers every defined case.
    /// </summary>
    public enum DeviceOrientationEnum
    {
        Portrait = 0,
        Paysage = 1,
    }


}
