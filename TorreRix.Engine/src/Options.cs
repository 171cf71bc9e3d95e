/*
 * Holds the settings of an XML options document that XmlSerializer reads and writes. Flat settings
 * are attributes on the root Options element, while the nested option groups and the shortcut and
 * tag lists are child elements. The constructor fills every nested group and sets the defaults the
 * serializer cannot apply itself, so a document that leaves them out still gives a usable object.
 * ValidateOptions then checks the shortcuts and the automatic-launch schedule, lets each nested
 * group check itself and patch the workflow context through reflection, asks WorkflowStates for a
 * verdict, and finally hands any unrecognized XML caught during reading to XmlAttributeFilters. A
 * large set of hidden string-array attributes keeps older flat attribute names readable, each
 * tagged with the dotted path of its place in a nested group.
 */
namespace TorreRix.Engine
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Text.RegularExpressions;
    using System.Globalization;
    using System.ComponentModel;
    using TorreRix.Engine.WorkflowDefinition.WorkflowOptions;
    using TorreRix.Engine.Core.Attributes;
    using TorreRix.Engine.Core.ExtensionMethods;
    using TorreRix.Engine.Core.Interfaces;

    /// <summary>
    /// XmlRoot names the root element Options with no namespace and makes it non-nullable.
    /// XmlInclude makes the listed enum types known to the serializer up front.
    /// </summary>
    [XmlRoot("Options", Namespace = "", IsNullable = false)]
    [XmlInclude(typeof(CredentialTypeEnum))]
    [XmlInclude(typeof(UpdateModeEnum))]
    [XmlInclude(typeof(NavigationSoftwareEnum))]
    [XmlInclude(typeof(VehicleIdentifierTypeEnum))]
    public class Options
    {
        /// <summary>
        /// Computed once and reused by ValidateOptions as the key for the cached property list,
        /// instead of calling GetType on every validation.
        /// </summary>
        internal static readonly Type OptionsType = typeof(Options);

        /// <summary>
        /// XmlSerializer calls this parameterless constructor before applying what it finds in the
        /// document, so whatever is set here stays for every setting the document leaves out. The
        /// enum settings and the true-valued setting get the same values as their DefaultValue
        /// attributes. This matters because the serializer skips a member on write when it equals
        /// its DefaultValue, and never assigns that value on read. Without these lines, an absent
        /// attribute would come back as the type's zero value.
        /// </summary>
        public Options()
        {
            // Every nested group starts as a new instance, so the reflection pass in
            // ValidateOptions finds an object to check or patch even when the document has no
            // element for that group.
            this.CultureAndTimeZone = new CultureAndTimeZoneOptions();
            this.Dispatch = new DispatchWorkflowOptions();
            this.BarcodeReader = new BarcodeReaderWorkflowOptions();
            this.DispatchWeb = new DispatchWebWorkflowOptions();
            this.DispatchScan = new DispatchScanWorkflowOptions();
            this.DispatchMobile = new DispatchMobileWorkflowOptions();
            this.DispatchGeoloc = new DispatchGeolocWorkflowOptions();
            this.ApplicationStore = new DispatchStoreWorkflowOptions();
            this.DispatchOrderer = new DispatchOrdererWorkflowOptions();
            this.RfidTagReader = new RfidTagReaderWorkflowOptions();
            this.DispatchUrlShortener = new DispatchUrlShortenerWorkflowOptions();
            this.HardwareAndSystem = new HardwareAndSystemOptions();
            this.Diagnostic = new DiagnosticWorkflowOptions();
            this.AspNetCore = new AspNetCoreOptions();
            this.DrarenoMaps = new DrarenoMapsWorkflowOptions();
            this.DocumentScanning = new DocumentScanningOptions();
            this.ActiverAuthentificationStandard = true;
            // Both lists start empty rather than null. ValidateOptions still guards Shortcuts with
            // IsCollectionNullOrEmpty because a caller can assign null later.
            this.Tags = new List<Tag>();
            this.Shortcuts = new List<Shortcut>();
            this.LogicielNavigation = NavigationSoftwareEnum.GoogleMaps;
            this.TypeIdentifiantConnexion = CredentialTypeEnum.Chauffeur;
            this.ForcerOrientation = DeviceOrientationEnum.Portrait;
            // The unit code comes from StreamStateHolder.GetString with a fixed key, not from a
            // literal. The value actually used therefore depends on that lookup, not on the
            // DefaultValue attribute below.
            this.CodeUnitePoidsColisageParDefaut = StreamStateHolder.GetString(-2037996915);
        }

        /// <summary>
        /// Written as an attribute only when it differs from the DefaultValue, because the
        /// serializer compares against that attribute and not against what the constructor set.
        /// </summary>
        [XmlAttribute]
        [DefaultValue("KG")]
        public string CodeUnitePoidsColisageParDefaut { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool MasquerHoraireTheoriqueCalculee { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool DemarrageRapide { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool Kiosk { get; set; }

        [XmlAttribute]
        [WorkflowUserOption(true)]
        public string CodeLicence { get; set; }

        /// <summary>
        /// True is both the DefaultValue and the constructor value. Writing false emits the
        /// attribute, while writing true leaves it out and reading it back still gives true.
        /// </summary>
        [DefaultValue(true)]
        [XmlAttribute]
        public bool ActiverAuthentificationStandard { get; set; }

        [XmlAttribute]
        [WorkflowUserOption(true)]
        public string IdentifiantParDefaut { get; set; }

        [XmlAttribute]
        [WorkflowUserOption(true)]
        public string MotDePasseParDefaut { get; set; }

        /// <summary>
        /// Serialized as a wrapper element with one child per shortcut. ValidateOptions validates
        /// the entries in list order, and the first failure ends validation.
        /// </summary>
        [XmlArray]
        public List<Shortcut> Shortcuts { get; set; }

        /// <summary>
        /// Nothing in this class reads Tags beyond carrying it through serialization.
        /// </summary>
        [XmlArray]
        public List<Tag> Tags { get; set; }

        [XmlAttribute]
        public string MotDePasseMenuCache { get; set; }

        /// <summary>
        /// Written as the enum member name. For example, a document without this attribute reads
        /// back as GoogleMaps through the constructor, and writing GoogleMaps leaves the attribute
        /// out.
        /// </summary>
        [DefaultValue(NavigationSoftwareEnum.GoogleMaps)]
        [WorkflowUserOption(false, true)]
        [XmlAttribute]
        public NavigationSoftwareEnum LogicielNavigation { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool ChargerNaturesEtReferencesColis { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool ChargerNotesClient { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool AuthentificationAvecSession { get; set; }

        /// <summary>
        /// Same pairing as LogicielNavigation: Chauffeur comes from the constructor on read and is
        /// omitted on write.
        /// </summary>
        [DefaultValue(CredentialTypeEnum.Chauffeur)]
        [XmlAttribute]
        public CredentialTypeEnum TypeIdentifiantConnexion { get; set; }

        /// <summary>
        /// Zero is already the int default, which is why the constructor leaves this alone. The
        /// DefaultValue still keeps a zero out of written XML.
        /// </summary>
        [DefaultValue(0)]
        [XmlAttribute]
        public int DureeValiditeeCacheSeconde { get; set; }

        [DefaultValue(false)]
        [WorkflowLoggableOption]
        [WorkflowUserOption(true, true)]
        [XmlAttribute]
        public bool ForcerProxyHttp { get; set; }

        /// <summary>
        /// Portrait is set by the constructor to match the DefaultValue, so a missing attribute
        /// reads back as Portrait.
        /// </summary>
        [DefaultValue(DeviceOrientationEnum.Portrait)]
        [WorkflowLoggableOption]
        [XmlAttribute]
        public DeviceOrientationEnum ForcerOrientation { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool AjouterMissionCreeDansLeCache { get; set; }

        [DefaultValue(false)]
        [WorkflowUserOption(false, true)]
        [XmlAttribute]
        public bool DesactiverBipSonoreAuClick { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool DesactiverNavigation { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool DesactiverFonctionPhotographique { get; set; }

        /// <summary>
        /// Optional schedule string. When it is not blank, ValidateOptions tests it against a
        /// pattern of optional day, hour, minute and second parts, and also requires
        /// MessagePlannificationAutomatique.
        /// </summary>
        [XmlAttribute]
        public string PlannifierLancementAutomatique { get; set; }

        /// <summary>
        /// Required only when PlannifierLancementAutomatique is not blank. A message set without a
        /// schedule passes validation.
        /// </summary>
        [XmlAttribute]
        public string MessagePlannificationAutomatique { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool ModeEconomieEnergie { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool AutoriserChargementAsynchrone { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool DesactiverLaRestaurationEtatAutomatique { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool ChargerAdressesFavoritesClient { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool KeepUserOptionsAgainstRemoteUpdate { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool SendOperationsImmediately { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool AllCustomTagsContainsBracket { get; set; }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool DisableApiPreloadOptimization { get; set; }

        /// <summary>
        /// Runs the checks in a fixed order and returns the first failed response: shortcuts, then
        /// the schedule pair, then each nested group through reflection, then WorkflowStates, and
        /// last whatever XmlAttributeFilters makes of the leftover XML. Checks and context patches
        /// are interleaved, so an early return can leave ctx patched by the groups visited before
        /// the failing one and untouched by the rest.
        /// </summary>
        internal IWorkflowResponse ValidateOptions(WorkflowContext ctx)
        {
            // Null and empty lists skip the shortcut loop entirely.
            if (!this.Shortcuts.IsCollectionNullOrEmpty())
            {
                foreach (var shortcut in this.Shortcuts)
                    {
                        // Each shortcut validates itself against the same context. A successful
                        // result moves on to the next shortcut.
                        var invalidReason = shortcut.Validate(ctx);
                        if (invalidReason.Succeeded)
                            continue;

                        // Only the user-facing message is replaced, so Error and Succeeded stay as
                        // the shortcut set them. For example, an error text X from GetErrorMessage
                        // becomes "Menu X invalide.", formatted with the invariant culture so it
                        // does not vary with the thread culture.
                        invalidReason.UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, "Menu {0} invalide.", invalidReason.GetErrorMessage(ctx));
                        return invalidReason;
                    }
            }

            if (!this.PlannifierLancementAutomatique.IsNullOrWhiteSpace())
            {
                // On a mismatch, the returned response carries the same French text as both the
                // ArgumentException message and the user-facing message.
                if (!Regex.IsMatch(this.PlannifierLancementAutomatique, ("([0-9]+d|D)?([0-9]+h|H)?([0-9]+m|M)?([0-9]+s|S)?")))
                    return new WorkflowResponse()
                    {
                        Error = new ArgumentException("Le paramètre PlannifierLancementAutomatique n'est pas au bon format"),
                        Succeeded = false,
                        UserFriendlyErrorMessage = "Le paramètre PlannifierLancementAutomatique n'est pas au bon format"
                    };

                // Reached only after the schedule passed the pattern, so a schedule without a
                // message fails here with its own text.
                if (this.MessagePlannificationAutomatique.IsNullOrWhiteSpace())
                    return new WorkflowResponse()
                    {
                        Error = new ArgumentException("Le paramètre MessagePlannificationAutomatique n'est pas défini"),
                        Succeeded = false,
                        UserFriendlyErrorMessage = "Le paramètre MessagePlannificationAutomatique n'est pas défini"
                    };
            }

            // Walks every property of Options as cached by ReflectionExtensions. The order of that
            // list decides which group is checked and patched first, and so which failure is
            // reported when several groups would fail.
            foreach (var propertyInfo in ReflectionExtensions.GetCachedProperties(ReflectionExtensions.GetTypeHandle(OptionsType)))
            {
                // The test is on the declared property type. Flat settings and the legacy string
                // arrays fail both interface tests and are passed over.
                if (ReflectionExtensions.ImplementsInterface<IWorkflowChecker>(propertyInfo.PropertyType))
                {
                    var options = propertyInfo.GetValue(this, null) as IWorkflowChecker;
                    // A group set to null, for example by a caller after construction, is skipped
                    // instead of failing validation.
                    if (options == null) continue;
                    var invalidReason = options.Check(ctx);
                    // The group's own failed response is returned unchanged, with no wrapping of
                    // its message as is done for shortcuts.
                    if (!invalidReason.Succeeded)
                        return invalidReason;
                }

                // A property whose type implements both interfaces is checked first and patched
                // only if its check passed, because a failure returns before this block runs.
                if (ReflectionExtensions.ImplementsInterface<IContextPatcher>(propertyInfo.PropertyType))
                {
                    var options = propertyInfo.GetValue(this, null) as IContextPatcher;
                    if (options != null)
                        options.Patch(ctx);
                }
            }

            // Runs only after every group has passed and had the chance to patch ctx, so it sees
            // the patched context.
            var stateCheck = WorkflowStates.ResolveResponse(this, ctx);
            if (!stateCheck.Succeeded) return stateCheck;
            
            // When every earlier step succeeds, the final response comes from XmlAttributeFilters
            // applied to the elements and attributes the serializer could not map to a member.
            return XmlAttributeFilters.GetFieldsStringValues(depreacatedFields, depreacatedAttributes);
        }

        /// <summary>
        /// Each nested group is serialized as a child element named after its property. It takes
        /// part in the IWorkflowChecker and IContextPatcher pass in ValidateOptions when its
        /// declared type implements those interfaces.
        /// </summary>
        public DispatchWebWorkflowOptions DispatchWeb { get; set; }

        public DispatchScanWorkflowOptions DispatchScan { get; set; }

        public DispatchMobileWorkflowOptions DispatchMobile { get; set; }

        public DispatchGeolocWorkflowOptions DispatchGeoloc { get; set; }

        public DispatchStoreWorkflowOptions ApplicationStore { get; set; }

        public BarcodeReaderWorkflowOptions BarcodeReader { get; set; }

        public DispatchWorkflowOptions Dispatch { get; set; }

        public DispatchOrdererWorkflowOptions DispatchOrderer { get; set; }

        public CultureAndTimeZoneOptions CultureAndTimeZone { get; set; }

        public DispatchUrlShortenerWorkflowOptions DispatchUrlShortener { get; set; }

        public DiagnosticWorkflowOptions Diagnostic { get; set; }

        public AspNetCoreOptions AspNetCore { get; set; }

        public DrarenoMapsWorkflowOptions DrarenoMaps { get; set; }

        public HardwareAndSystemOptions HardwareAndSystem { get; set; }

        public DocumentScanningOptions DocumentScanning { get; set; }

        public RfidTagReaderWorkflowOptions RfidTagReader { get; set; }

        /// <summary>
        /// XmlAnyElement makes the serializer put here every child element that matches no member.
        /// The field is read at the end of ValidateOptions.
        /// </summary>
        [XmlAnyElement]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object[] depreacatedFields;

        /// <summary>
        /// XmlAnyAttribute makes the serializer put here every root attribute that matches no
        /// property, including names not declared among the legacy attributes below.
        /// </summary>
        [XmlAnyAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public XmlAttribute[] depreacatedAttributes;

        /// <summary>
        /// From here to the end, legacy flat attributes are typed as string arrays, and most are
        /// hidden from IntelliSense by EditorBrowsable. Each WorkflowPropertyMigration names a
        /// dotted target whose first part is one of the nested group properties, here
        /// CultureAndTimeZone. Nothing in this class moves the values; the attribute only records
        /// where they belong.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("CultureAndTimeZone.FuseauHoraireServeurDispatch")]
        public string[] FuseauHoraireServeurDispatch { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("CultureAndTimeZone.DesactiverConversionDateDispatchVersLocale")]
        public string[] DesactiverConversionDateDispatchVersLocale { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("CultureAndTimeZone.LocaleDeReferencePourCalculDeDates")]
        public string[] LocaleDeReferencePourCalculDeDates { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("CultureAndTimeZone.CultureServeurDispatch")]
        public string[] CultureServeurDispatch { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("CultureAndTimeZone.Langue")]
        public string[] Langue { get; set; }

        /// <summary>
        /// These five legacy attributes point into BarcodeReader, the group built in the
        /// constructor as BarcodeReaderWorkflowOptions.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("BarcodeReader.ForcerFlashSiScanViaPhoto")]
        public string[] ForcerFlashSiScanViaPhoto { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("BarcodeReader.AutoriserCodeABarresEnModeWedge")]
        public string[] AutoriserCodeABarresEnModeWedge { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("BarcodeReader.AutoriserCodeABarresEnModePressePapier")]
        public string[] AutoriserCodeABarresEnModePressePapier { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("BarcodeReader.AfficherCodeABarres")]
        public string[] AfficherCodeABarres { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("BarcodeReader.ActiverSupportLecteurCodeABarresBluetooth")]
        public string[] ActiverSupportLecteurCodeABarresBluetooth { get; set; }

        /// <summary>
        /// The target paths use the property name ApplicationStore, not the type name
        /// DispatchStoreWorkflowOptions, so the first part of a path follows the property.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("ApplicationStore.CodeLicenceWorkflow")]
        public string[] CodeLicenceWorkflow { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("ApplicationStore.URLWebServiceDrarenoStore")]
        public string[] URLWebServiceDrarenoStore { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("ApplicationStore.ModeMAJ")]
        public string[] ModeMAJ { get; set; }

        /// <summary>
        /// The longest run of legacy attributes with a single target group, all pointing into
        /// DispatchGeoloc.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchGeoloc.AutoriserSaisieNomBoitierGpsPourUrgentistes")]
        public string[] AutoriserSaisieNomBoitierGpsPourUrgentistes { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchGeoloc.ActiverGPS")]
        public string[] ActiverGPS { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchGeoloc.FrequencePositionGPSSeconde")]
        public string[] FrequencePositionGPSSeconde { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchGeoloc.GPSLog")]
        public string[] GPSLog { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchGeoloc.DureeValiditeePositionGPSSeconde")]
        public string[] DureeValiditeePositionGPSSeconde { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchGeoloc.URLWebServiceDgeoloc")]
        public string[] URLWebServiceDgeoloc { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchGeoloc.UtiliserNouveauIdentifiantBoitierGps")]
        public string[] UtiliserNouveauIdentifiantBoitierGps { get; set; }

        /// <summary>
        /// Tagged for migration like its neighbours, but it carries no EditorBrowsable attribute,
        /// so it stays visible in IntelliSense.
        /// </summary>
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchGeoloc.UtiliserAncienneApiGeolocSurBoitierGeolocApi")]
        public string[] UtiliserAncienneApiGeolocSurBoitierGeolocApi { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchGeoloc.ActiverAlgorithmeMauvaiseReceptionGps")]
        public string[] ActiverAlgorithmeMauvaiseReceptionGps { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchGeoloc.TracerUtilisationDuGps")]
        public string[] TracerUtilisationDuGps { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchGeoloc.LibelleBoitierGps")]
        public string[] LibelleBoitierGps { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchGeoloc.ForcerCreationBoitierGps")]
        public string[] ForcerCreationBoitierGps { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchGeoloc.DesactiverAlgorithmeGps")]
        public string[] DesactiverAlgorithmeGps { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchGeoloc.InstructionLibelleBoitierGps")]
        public string[] InstructionLibelleBoitierGps { get; set; }

        /// <summary>
        /// The only legacy attribute that points into DispatchScan.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchScan.UrlWebServiceDispatchScanAQuai")]
        public string[] URLWebServiceDispatchScanAQuai { get; set; }

        /// <summary>
        /// From here the legacy attributes point into DispatchMobile, up to the Azure relay proxy
        /// URLs.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.ActiverAuthentificationHorsLigne")]
        public string[] ActiverAuthentificationHorsLigne { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.NotifierOrdreDesattribueParExploitation")]
        public string[] NotifierOrdreDesattribueParExploitation { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.ReinitialiserAlertingSiDesattribution")]
        public string[] ReinitialiserAlertingSiDesattribution { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.DesactiverTriHoraireParDefautDesMissions")]
        public string[] DesactiverTriHoraireParDefautDesMissions { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.AutoriserAccesDonneesPersonnelles")]
        public string[] AutoriserAccesDonneesPersonnelles { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.IgnorerGeocodageDeDispatch")]
        public string[] IgnorerGeocodageDeDispatch { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.LireLaNouvelleMission")]
        public string[] LireLaNouvelleMission { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.AutoriserTempsDeServiceHorsLigne")]
        public string[] AutoriserTempsDeServiceHorsLigne { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.IgnorerFluxForceDansDispatch")]
        public string[] IgnorerFluxForceDansDispatch { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.OrdonnancementValeurTempsDeService")]
        public string[] OrdonnancementValeurTempsDeService { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.PreserverPointsDePassageSuivantDelai")]
        public string[] PreserverPointsDePassageSuivantDelai { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.IgnorerDroitsVisualisationDispatch")]
        public string[] IgnorerDroitsVisualisationDispatch { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.TypeIdentifiantVehicule")]
        public string[] TypeIdentifiantVehicule { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.VehiculeAssocie")]
        public string[] VehiculeAssocie { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.DeclarationDeServiceObligatoireAvantAction")]
        public string[] DeclarationDeServiceObligatoireAvantAction { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.ActiverSyntheseScanColis")]
        public string[] ActiverSyntheseScanColis { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.ActiverSyntheseAdresse")]
        public string[] ActiverSyntheseAdresse { get; set; }

        /// <summary>
        /// The URL settings, in secure and non-secure pairs, also move into DispatchMobile under
        /// the same names shown in their paths.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.URLSecureDmobile")]
        public string[] URLSecureDmobile { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.URLUnSecureDmobile")]
        public string[] URLUnSecureDmobile { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.URLWebServiceDmobile")]
        public string[] URLWebServiceDmobile { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.ActiverInclusionOrdresTerminesSiChauffeurTravaille")]
        public string[] ActiverInclusionOrdresTerminesSiChauffeurTravaille { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.DesactiverCacheChauffeur")]
        public string[] DesactiverCacheChauffeur { get; set; }

        /// <summary>
        /// The Azure relay flags and their URL variants all point into DispatchMobile alongside the
        /// older mobile URLs.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.UtiliserAzureRelay")]
        public string[] UtiliserAzureRelay { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.UtiliserAzureRelayProxy")]
        public string[] UtiliserAzureRelayProxy { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.UrlMobileAzureRelayProxy")]
        public string[] UrlMobileAzureRelayProxy { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.ForcerArchitectureMobile")]
        public string[] ForcerArchitectureMobile { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.SecureURLWebServiceDmobileAzureRelay")]
        public string[] SecureURLWebServiceDmobileAzureRelay { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.UnSecureURLWebServiceDmobileAzureRelay")]
        public string[] UnSecureURLWebServiceDmobileAzureRelay { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.SecureURLWebServiceDmobileAzureRelayProxy")]
        public string[] SecureURLWebServiceDmobileAzureRelayProxy { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("DispatchMobile.UnSecureURLWebServiceDmobileAzureRelayProxy")]
        public string[] UnSecureURLWebServiceDmobileAzureRelayProxy { get; set; }

        /// <summary>
        /// The final pair points into Diagnostic, the group the constructor creates as
        /// DiagnosticWorkflowOptions. Like the others, it is still read as a root attribute.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("Diagnostic.Debug")]
        public string[] Debug { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute]
        [WorkflowPropertyMigration("Diagnostic.DebuggerContexte")]
        public string[] DebuggerContexte { get; set; }
    }

}
