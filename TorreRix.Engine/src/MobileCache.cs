/*
 * Holds one session's dispatch-mobile data: reference lists, chats, customers, missions,
 * waypoints, vehicles and mapping tables, all kept as plain properties on one [SessionObject]
 * class. Most reference lists come with their own last-update UTC stamp, and ChatWithUsers and
 * ChatWithDrivers share one stamp between them. InitializeDefaults is the one place that fills
 * gaps: it gives every unset stamp and every collection it covers a starting value, sets the
 * thread-safety flag on each FlowDictionary, and then hands the current missions to
 * DownloadTransports.ProcessMissions. ResetFromContext swaps the session-bound collections for new
 * empty ones, trims the waypoints, and then calls InitializeDefaults again to restore those
 * invariants.
 */
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.API;
using TorreRix.Engine.Core.Attributes.SessionPreservation;
using System;
using System.Collections.Generic;

namespace TorreRix.Engine
{
    [SessionObject]
    public sealed class MobileCache
    {
        #region Constructor

        /// <summary>
        /// Construction does no work of its own. It relies on InitializeDefaults, so a new instance
        /// already has every covered collection non-null and every stamp set to the Unix epoch.
        /// </summary>
        public MobileCache() => InitializeDefaults();
        /// <summary>
        /// Every step here is guarded by a null or default check, so calling it again on a filled
        /// instance keeps existing data and existing stamps. Only the IsThreadSafe flags and the
        /// ProcessMissions call run every time.
        /// </summary>
        internal void InitializeDefaults()
        {
            // A stamp still at default(DateTime), which is DateTime.MinValue, is moved to
            // Tools.DateTimeTools.UnixEpoch. After that, an unset stamp always reads as the epoch
            // and never as MinValue.
            if (ChatLastUpdateUtc == default(DateTime)) ChatLastUpdateUtc = Tools.DateTimeTools.UnixEpoch;
            if (SubstateListLastUpdateUtc == default(DateTime)) SubstateListLastUpdateUtc = Tools.DateTimeTools.UnixEpoch;
            if (AnomalyListLastUpdateUtc == default(DateTime)) AnomalyListLastUpdateUtc = Tools.DateTimeTools.UnixEpoch;
            if (DisputeListLastUpdateUtc == default(DateTime)) DisputeListLastUpdateUtc = Tools.DateTimeTools.UnixEpoch;
            if (PackageStateListLastUpdateUtc == default(DateTime)) PackageStateListLastUpdateUtc = Tools.DateTimeTools.UnixEpoch;
            if (AbsenceReasonListLastUpdateUtc == default(DateTime)) AbsenceReasonListLastUpdateUtc = Tools.DateTimeTools.UnixEpoch;
            if (AbsenceListLastUpdateUtc == default(DateTime)) AbsenceListLastUpdateUtc = Tools.DateTimeTools.UnixEpoch;
            if (ConfBarcodesLastUpdateUtc == default(DateTime)) ConfBarcodesLastUpdateUtc = Tools.DateTimeTools.UnixEpoch;
            if (TypesDeDeclarationTempsDeServiceLastUpdateUtc == default(DateTime)) TypesDeDeclarationTempsDeServiceLastUpdateUtc = Tools.DateTimeTools.UnixEpoch;
            if (SmsTemplatesLastUpdateUtc == default(DateTime)) SmsTemplatesLastUpdateUtc = Tools.DateTimeTools.UnixEpoch;
            if (PackageNaturesLastUpdateUtcDate == default(DateTime)) PackageNaturesLastUpdateUtcDate = Tools.DateTimeTools.UnixEpoch;

            // Conducteur and DonneesPersonnelles are not in this list, so they stay null until
            // some caller assigns them.
            if (CompanyConfig == null) CompanyConfig = new CompanyParameters();
            if (CircuitAddressSet == null) CircuitAddressSet = new List<CircuitAddress>();
            if (AddressesAdditionnelles == null) AddressesAdditionnelles = new List<Address>();
            if (NaturesColis == null) NaturesColis = new FlowDictionary<int, PackageNature>();
            // The flag is written even when the dictionary already existed. A dictionary that
            // arrived through the setter or from a restored session therefore takes on the current
            // WorkflowConfiguration.DisableContainersThreadSafety setting; the plain List<T>
            // properties have no such flag.
            NaturesColis.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;
            if (ChatWithUsers == null) ChatWithUsers = new FlowDictionary<int, ChatConversation>();
            ChatWithUsers.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;
            if (ChatWithDrivers == null) ChatWithDrivers = new FlowDictionary<int, ChatConversation>();
            ChatWithDrivers.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;
            if (PointDePassages == null) PointDePassages = new List<WayPoint>();
            if (AbsenceList == null) AbsenceList = new List<Absence>();
            if (AbsenceReasonList == null) AbsenceReasonList = new List<KeyValuePairOfstringstring>();
            if (Ordres == null) Ordres = new FlowDictionary<int, Mission>();
            Ordres.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;
            if (PackageStateList == null) PackageStateList = new List<PackageState>();
            if (ConfBarcodes == null) ConfBarcodes = new List<BarcodeConfiguration>();
            if (SubstateList == null) SubstateList = new List<Substate>();
            if (Clients == null) Clients = new FlowDictionary<string, Customer>();
            Clients.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;
            if (ParametresEDI == null) ParametresEDI = new FlowDictionary<string, List<CustomParameter>>();
            ParametresEDI.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;
            if (CorrespondancesIdAdresseCodeExterne == null) CorrespondancesIdAdresseCodeExterne = new FlowDictionary<string, List<string>>();
            CorrespondancesIdAdresseCodeExterne.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;
            if (CorrespondancesCodeExterneIdAdresse == null) CorrespondancesCodeExterneIdAdresse = new FlowDictionary<string, int>();
            CorrespondancesCodeExterneIdAdresse.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;
            if (SmsTemplates == null) SmsTemplates = new FlowDictionary<int, SmsTemplate>();
            SmsTemplates.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;
            if (DeclarationsTempsDeService == null) DeclarationsTempsDeService = new List<Declaration>();
            if (TypesDeDeclarationTempsDeService == null) TypesDeDeclarationTempsDeService = new List<TimeManagementType>();
            if (AnomalyList == null) AnomalyList = new List<Anomaly>();
            if (DisputeList == null) DisputeList = new List<Dispute>();
            if (MissionFiles == null) MissionFiles = new FlowDictionary<int, FlowList<string>>();
            MissionFiles.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;
            if (TypesDeVehiculeDisponibles == null) TypesDeVehiculeDisponibles = new List<VehicleTypeResource>();
            if (SynthesesConsignes == null) SynthesesConsignes = new List<DepositBalance>();
            if (Vehicles == null) Vehicles = new List<VehicleDetails>();
            if (VehiclesDocuments == null) VehiclesDocuments = new FlowDictionary<string, FlowList<VehicleDocument>>();
            VehiclesDocuments.IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety;

            // This call must stay after the Ordres null check, or .Values would throw on a null
            // dictionary. When it runs from ResetFromContext, Ordres has just been replaced with
            // an empty dictionary, so it receives no missions.
            TorreRix.Engine.Actions.DispatchMobile.DownloadTransports.ProcessMissions(Ordres.Values);
        }
        #endregion
        #region Fields, properties and indexers

        #region SubstateList
        private List<Substate> substateList;
        /// <summary>
        /// Like every property in this class, the setter takes any value, including null. A null
        /// set here is replaced by an empty list on the next InitializeDefaults call.
        /// </summary>
        public List<Substate> SubstateList
        {
            get { return this.substateList; }
            set { this.substateList = value; }
        }

        private DateTime substateListLastUpdateUtc;
        /// <summary>
        /// The last-update stamp for SubstateList. ResetFromContext leaves both the list and this
        /// stamp as they are.
        /// </summary>
        public DateTime SubstateListLastUpdateUtc
        {
            get { return this.substateListLastUpdateUtc; }
            set { this.substateListLastUpdateUtc = value; }
        }
        #endregion

        #region AnomalyList
        private List<Anomaly> anomalyList;
        /// <summary>
        /// ResetFromContext keeps this list and its stamp, along with the other stamped reference
        /// lists.
        /// </summary>
        public List<Anomaly> AnomalyList
        {
            get { return this.anomalyList; }
            set { this.anomalyList = value; }
        }


        private DateTime anomalyListLastUpdateUtc;
        public DateTime AnomalyListLastUpdateUtc
        {
            get { return this.anomalyListLastUpdateUtc; }
            set { this.anomalyListLastUpdateUtc = value; }
        }
        #endregion
        #region DisputeList
        private List<Dispute> disputeList;
        /// <summary>
        /// Stamped by DisputeListLastUpdateUtc and kept across ResetFromContext.
        /// </summary>
        public List<Dispute> DisputeList
        {
            get { return this.disputeList; }
            set { this.disputeList = value; }
        }

        private DateTime disputeListLastUpdateUtc;
        public DateTime DisputeListLastUpdateUtc
        {
            get { return this.disputeListLastUpdateUtc; }
            set { this.disputeListLastUpdateUtc = value; }
        }
        #endregion
        #region PackageStateList
        private List<PackageState> packageStateList;
        /// <summary>
        /// Stamped by PackageStateListLastUpdateUtc and kept across ResetFromContext.
        /// </summary>
        public List<PackageState> PackageStateList
        {
            get { return this.packageStateList; }
            set { this.packageStateList = value; }
        }

        private DateTime packageStateListLastUpdateUtc;
        public DateTime PackageStateListLastUpdateUtc
        {
            get { return this.packageStateListLastUpdateUtc; }
            set { this.packageStateListLastUpdateUtc = value; }
        }
        #endregion
        #region SmsTemplates
        private FlowDictionary<int, SmsTemplate> smsTemplates;
        /// <summary>
        /// Keyed by int. It is not replaced by ResetFromContext, so templates and their stamp
        /// survive a reset.
        /// </summary>
        public FlowDictionary<int, SmsTemplate> SmsTemplates
        {
            get { return this.smsTemplates; }
            set { this.smsTemplates = value; }
        }

        private DateTime smsTemplatesLastUpdateUtc;
        public DateTime SmsTemplatesLastUpdateUtc
        {
            get { return this.smsTemplatesLastUpdateUtc; }
            set { this.smsTemplatesLastUpdateUtc = value; }
        }
        #endregion
        #region AbsenceReasonList
        private List<KeyValuePairOfstringstring> absenceReasonList;
        /// <summary>
        /// Holds its entries as KeyValuePairOfstringstring items. AbsenceReasonListLastUpdateUtc is
        /// its stamp.
        /// </summary>
        public List<KeyValuePairOfstringstring> AbsenceReasonList
        {
            get { return this.absenceReasonList; }
            set { this.absenceReasonList = value; }
        }

        private DateTime absenceReasonListLastUpdateUtc;
        public DateTime AbsenceReasonListLastUpdateUtc
        {
            get { return this.absenceReasonListLastUpdateUtc; }
            set { this.absenceReasonListLastUpdateUtc = value; }
        }
        #endregion
        #region AbsenceList
        private List<Absence> absenceList;
        /// <summary>
        /// Stamped separately from AbsenceReasonList, so each of the two can have its own
        /// last-update time.
        /// </summary>
        public List<Absence> AbsenceList
        {
            get { return this.absenceList; }
            set { this.absenceList = value; }
        }

        private DateTime absenceListLastUpdateUtc;
        public DateTime AbsenceListLastUpdateUtc
        {
            get { return this.absenceListLastUpdateUtc; }
            set { this.absenceListLastUpdateUtc = value; }
        }
        #endregion
        #region ConfBarcodes
        private List<BarcodeConfiguration> confBarcodes;
        /// <summary>
        /// Stamped by ConfBarcodesLastUpdateUtc and kept across ResetFromContext.
        /// </summary>
        public List<BarcodeConfiguration> ConfBarcodes
        {
            get { return this.confBarcodes; }
            set { this.confBarcodes = value; }
        }

        private DateTime confBarcodesLastUpdateUtc;
        public DateTime ConfBarcodesLastUpdateUtc
        {
            get { return this.confBarcodesLastUpdateUtc; }
            set { this.confBarcodesLastUpdateUtc = value; }
        }
        #endregion

        #region TypesDeDeclarationTempsDeService
        private List<TimeManagementType> typesDeDeclarationTempsDeService;
        /// <summary>
        /// These are the types that DeclarationsTempsDeService entries refer to. This list survives
        /// a reset, while the declarations list is emptied.
        /// </summary>
        public List<TimeManagementType> TypesDeDeclarationTempsDeService
        {
            get { return this.typesDeDeclarationTempsDeService; }
            set { this.typesDeDeclarationTempsDeService = value; }
        }

        private DateTime typesDeDeclarationTempsDeServiceLastUpdateUtc;
        public DateTime TypesDeDeclarationTempsDeServiceLastUpdateUtc
        {
            get { return this.typesDeDeclarationTempsDeServiceLastUpdateUtc; }
            set { this.typesDeDeclarationTempsDeServiceLastUpdateUtc = value; }
        }
        #endregion


        #region ChatWithUsers
        private FlowDictionary<int, ChatConversation> chatWithUsers;
        /// <summary>
        /// Keyed by int and kept across ResetFromContext. It has no stamp of its own and shares
        /// ChatLastUpdateUtc with ChatWithDrivers.
        /// </summary>
        public FlowDictionary<int, ChatConversation> ChatWithUsers
        {
            get { return this.chatWithUsers; }
            set { this.chatWithUsers = value; }
        }

        #endregion
        #region ChatWithDrivers
        private FlowDictionary<int, ChatConversation> chatWithDrivers;
        public FlowDictionary<int, ChatConversation> ChatWithDrivers
        {
            get { return this.chatWithDrivers; }
            set { this.chatWithDrivers = value; }
        }
        #endregion
        #region ChatLastUpdateUtc
        private DateTime chatLastUpdateUtc;
        /// <summary>
        /// The single stamp for both chat dictionaries, so updating it marks the two as refreshed
        /// together.
        /// </summary>
        public DateTime ChatLastUpdateUtc
        {
            get { return this.chatLastUpdateUtc; }
            set { this.chatLastUpdateUtc = value; }
        }
        #endregion
        #region NaturesColis
        private FlowDictionary<int, PackageNature> naturesColis;
        /// <summary>
        /// Its stamp is PackageNaturesLastUpdateUtcDate, which is named with a Date suffix unlike
        /// the other stamps.
        /// </summary>
        public FlowDictionary<int, PackageNature> NaturesColis
        {
            get { return this.naturesColis; }
            set { this.naturesColis = value; }
        }

        private DateTime packageNaturesLastUpdateUtcDate;
        public DateTime PackageNaturesLastUpdateUtcDate
        {
            get { return this.packageNaturesLastUpdateUtcDate; }
            set { this.packageNaturesLastUpdateUtcDate = value; }
        }
        #endregion
        #region Conducteur
        private User conducteur;
        /// <summary>
        /// No default is given, so this is null until a caller sets it, and code reading it must
        /// allow for that.
        /// </summary>
        public User Conducteur
        {
            get { return this.conducteur; }
            set { this.conducteur = value; }
        }
        #endregion
        #region CompanyConfig
        private CompanyParameters companyConfig;
        /// <summary>
        /// Created empty when null and never replaced by ResetFromContext, so a loaded
        /// configuration survives a reset.
        /// </summary>
        public CompanyParameters CompanyConfig
        {
            get { return this.companyConfig; }
            set { this.companyConfig = value; }
        }
        #endregion

        #region Clients
        private FlowDictionary<string, Customer> clients;
        /// <summary>
        /// Keyed by string. ResetFromContext replaces it with a new empty dictionary.
        /// </summary>
        public FlowDictionary<string, Customer> Clients
        {
            get { return this.clients; }
            set { this.clients = value; }
        }
        #endregion
        #region ParametresEDI
        private FlowDictionary<string, List<CustomParameter>> parametresEDI;
        /// <summary>
        /// Each string key maps to a list of CustomParameter. The whole dictionary is replaced on
        /// reset.
        /// </summary>
        public FlowDictionary<string, List<CustomParameter>> ParametresEDI
        {
            get { return this.parametresEDI; }
            set { this.parametresEDI = value; }
        }
        #endregion
        #region DeclarationsTempsDeService
        private List<Declaration> declarationsTempsDeService;
        /// <summary>
        /// Emptied on every ResetFromContext, while TypesDeDeclarationTempsDeService is kept.
        /// </summary>
        public List<Declaration> DeclarationsTempsDeService
        {
            get { return this.declarationsTempsDeService; }
            set { this.declarationsTempsDeService = value; }
        }
        #endregion

        #region Ordres
        private FlowDictionary<int, Mission> ordres;
        /// <summary>
        /// Keyed by int. Its Values are what InitializeDefaults passes to ProcessMissions, and it
        /// is emptied on every reset.
        /// </summary>
        public FlowDictionary<int, Mission> Ordres
        {
            get { return this.ordres; }
            set { this.ordres = value; }
        }
        #endregion
        #region PointDePassages
        private List<WayPoint> pointDePassages;
        /// <summary>
        /// This is the only collection that ResetFromContext may partly keep: it keeps entries
        /// scheduled within the configured number of days.
        /// </summary>
        public List<WayPoint> PointDePassages
        {
            get { return this.pointDePassages; }
            set { this.pointDePassages = value; }
        }
        #endregion
        #region AddressesAdditionnelles
        private List<Address> addressesAdditionnelles;
        /// <summary>
        /// Replaced with a new empty list on every reset.
        /// </summary>
        public List<Address> AddressesAdditionnelles
        {
            get { return this.addressesAdditionnelles; }
            set { this.addressesAdditionnelles = value; }
        }
        #endregion
        #region CircuitAddressSet
        private List<CircuitAddress> circuitAddressSet;
        /// <summary>
        /// Replaced with a new empty list on every reset.
        /// </summary>
        public List<CircuitAddress> CircuitAddressSet
        {
            get { return this.circuitAddressSet; }
            set { this.circuitAddressSet = value; }
        }
        #endregion

        #region TypesDeVehiculeDisponibles
        private List<VehicleTypeResource> typesDeVehiculeDisponibles;
        /// <summary>
        /// Not touched by ResetFromContext.
        /// </summary>
        public List<VehicleTypeResource> TypesDeVehiculeDisponibles
        {
            get { return this.typesDeVehiculeDisponibles; }
            set { this.typesDeVehiculeDisponibles = value; }
        }

        #region DonneesPersonnelles
        private UserPersonalData donneesPersonnelles;
        /// <summary>
        /// Neither initialized nor reset here, so it stays null unless assigned.
        /// </summary>
        public UserPersonalData DonneesPersonnelles
        {
            get { return this.donneesPersonnelles; }
            set { this.donneesPersonnelles = value; }
        }
        #endregion
        #region SynthesesConsignes
        private List<DepositBalance> synthesesConsignes;
        /// <summary>
        /// Replaced with a new empty list on every reset.
        /// </summary>
        public List<DepositBalance> SynthesesConsignes
        {
            get { return this.synthesesConsignes; }
            set { this.synthesesConsignes = value; }
        }
        #endregion
        #endregion

        #region Vehicules
        private List<VehicleDetails> vehicles;
        /// <summary>
        /// Vehicles and VehiclesDocuments both survive ResetFromContext.
        /// </summary>
        public List<VehicleDetails> Vehicles
        {
            get { return this.vehicles; }
            set { this.vehicles = value; }
        }
        #endregion

        #region VehicleDocuments
        private FlowDictionary<string, FlowList<VehicleDocument>> vehiclesDocuments;
        /// <summary>
        /// Each string key maps to a FlowList of documents. The outer dictionary gets the
        /// thread-safety flag; the inner FlowList values are not touched here.
        /// </summary>
        public FlowDictionary<string, FlowList<VehicleDocument>> VehiclesDocuments
        {
            get { return this.vehiclesDocuments; }
            set { this.vehiclesDocuments = value; }
        }
        #endregion

        #region CorrespondancesIdAdresseCodeExterne
        private FlowDictionary<string, List<string>> correspondancesIdAdresseCodeExterne;
        /// <summary>
        /// Maps a string key to a list of strings. It is replaced on reset in the same step as
        /// CorrespondancesCodeExterneIdAdresse, so the two tables are emptied together.
        /// </summary>
        public FlowDictionary<string, List<string>> CorrespondancesIdAdresseCodeExterne
        {
            get { return this.correspondancesIdAdresseCodeExterne; }
            set { this.correspondancesIdAdresseCodeExterne = value; }
        }
        #endregion
        #region CorrespondancesCodeExterneIdAdresse
        private FlowDictionary<string, int> correspondancesCodeExterneIdAdresse;
        /// <summary>
        /// Maps a string key to a single int, in contrast with the list-valued table above.
        /// </summary>
        public FlowDictionary<string, int> CorrespondancesCodeExterneIdAdresse
        {
            get { return this.correspondancesCodeExterneIdAdresse; }
            set { this.correspondancesCodeExterneIdAdresse = value; }
        }
        #endregion
        #region MissionFiles
        private FlowDictionary<int, FlowList<string>> missionFiles;
        /// <summary>
        /// Keyed by int and kept across ResetFromContext, even though Ordres is emptied at that
        /// point.
        /// </summary>
        public FlowDictionary<int, FlowList<string>> MissionFiles
        {
            get { return this.missionFiles; }
            set { this.missionFiles = value; }
        }
        #endregion

        #endregion
        #region Methods

        /// <summary>
        /// The context is read only for the waypoint options, and only when PointDePassages is
        /// non-null. Collections not replaced here, such as the stamped reference lists, chats,
        /// SmsTemplates and Vehicles, keep both their data and their stamps.
        /// </summary>
        internal void ResetFromContext(WorkflowContext context)
        {
            // Setting IsThreadSafe in the initializer matches what InitializeDefaults writes
            // later, so the flag is correct even before that call runs.
            Clients = new FlowDictionary<string, Customer>() { IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety };
            ParametresEDI = new FlowDictionary<string, List<CustomParameter>>() { IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety };
            CorrespondancesCodeExterneIdAdresse = new FlowDictionary<string, int>() { IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety };
            CorrespondancesIdAdresseCodeExterne = new FlowDictionary<string, List<string>>() { IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety };

            // The old mission dictionary is dropped, so the ProcessMissions call at the end of
            // InitializeDefaults sees an empty set.
            Ordres = new FlowDictionary<int, Mission>() { IsThreadSafe = !WorkflowConfiguration.DisableContainersThreadSafety };
            //Preserve points of passage for X days
            if (PointDePassages == null || !context.Engine.Options.DispatchMobile.PreserverPointsDePassageSuivantDelai)
                PointDePassages = new List<WayPoint>();
            else
                PointDePassages.RemoveAll(e => e.ScheduledUtcDate < DateTime.Now.ToUniversalTime().AddDays(-1 * context.Engine.Options.DispatchMobile.JoursPreserverPointDePassage));

            // These lists are replaced rather than cleared, so any caller still holding the old
            // list keeps its old contents.
            AddressesAdditionnelles = new List<Address>();
            CircuitAddressSet = new List<CircuitAddress>();
            DeclarationsTempsDeService = new List<Declaration>();
            SynthesesConsignes = new List<DepositBalance>();

            // Fills every covered collection that is still null and reapplies the thread-safety
            // flags. Stamps are left alone, because none was reset to default above.
            InitializeDefaults();
        }
        #endregion
    }
}
