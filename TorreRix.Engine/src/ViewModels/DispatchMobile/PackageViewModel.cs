/*
 * Builds the display model for one package line in the dispatch mobile views, from a mission
 * package, a waypoint package or an announced waypoint package. Each constructor copies identity
 * fields through a SetPackage overload and optionally SetMission, then hands off to the shared
 * mission or waypoint setup. Update clears the lazy caches and replays the same steps from
 * whichever source objects are still held. Derived data is computed on demand by internal,
 * non-serialized properties and cached where a backing field exists: the linked order, sizes,
 * history lines, addresses, reference values and sibling packages.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq; 
using System.Text;
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.ViewModels.DispatchMobileWeb;
using TorreRix.Engine.Tools;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    public partial class PackageViewModel : ViewModelBase
    {
        /// <summary>
        /// Cache behind OrdreAssocie; null means not yet built, and Update resets it so the next
        /// read rebuilds it from current data.
        /// </summary>
        internal OrderViewModel linkedTransport;
        /// <summary>
        /// Cache behind Encombrement; Update resets it to null.
        /// </summary>
        private List<PackageSizeViewModel> sizes;
        /// <summary>
        /// Cache behind PackageHistoryLines; Update resets it to null.
        /// </summary>
        private List<PackageHistoryLineViewModel> packageHistoryLines;
        /// <summary>
        /// Default display parameters, replaced only when the matching constructor receives a
        /// non-null instance; SetDetails reads HidePackageBarcodes and SetPackageReferences reads
        /// HidePackageReferenceLabel from it.
        /// </summary>
        private readonly MissionViewModel.MissionViewModelParameters viewModelParameters = new MissionViewModel.MissionViewModelParameters();

        /// <summary>
        /// Runs none of the package, mission or waypoint setup, so every property keeps its default
        /// until assigned.
        /// </summary>
        public PackageViewModel() { }

        internal PackageViewModel(SourceColisageEnum source, Package pkg, string customHeader, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            // SetPackage runs before the shared setup so Package, PackageType and Barcode are
            // already filled when that setup reads them.
            SetPackage(pkg);

            // A blank or whitespace custom header is ignored and TransportHeader keeps its current
            // value.
            if (!string.IsNullOrWhiteSpace(customHeader))
            {
                TransportHeader = customHeader;
            }

            CommonMissionCtor(source, pkg, workflowContext);
        }

        internal PackageViewModel(bool header, SourceColisageEnum source, Package pkg, MissionViewModel.MissionViewModelParameters viewModelParameters, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            header.DoNothing();

            SetPackage(pkg);

            // A null parameter set keeps the default instance created in the field initializer.
            if (viewModelParameters != null)
            {
                this.viewModelParameters = viewModelParameters;
            }

            CommonMissionCtor(source, pkg, workflowContext);
        }

        internal PackageViewModel(bool header, SourceColisageEnum source, Mission m, Package pkg, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            SetPackage(pkg);
            // SetMission stores the mission even when it is null, so Mission reflects exactly what
            // was passed.
            SetMission(m);

            // The header is built only when a mission exists and the caller asks for one. For
            // mission number 1234 with a known customer name, TransportHeader becomes the
            // translated mission line followed by CRLF and the customer name.
            if (m != null && header)
            {
                TransportHeader = string.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("Colis_De_La_Mission_{0}", workflowContext), m.MissionNumber);

                var customerName = m.CustomerCode.GetCustomerName(workflowContext);
                // When no customer name resolves, the header stays a single line.
                if (!customerName.IsNullOrWhiteSpace())
                {
                    TransportHeader += string.Format(CultureInfo.InvariantCulture, "\r\n{0}", customerName);
                }
            }

            CommonMissionCtor(source, pkg, workflowContext);
        }

        internal PackageViewModel(bool header, SourceColisageEnum source, WayPointPackage pkg, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            // A null waypoint package skips SetPackage, leaving Barcode, Details, PackageType and
            // Id at their defaults; the waypoint setup still runs.
            if (pkg != null)
            {
                SetPackage(pkg);
            }

            // This overload has no waypoint, so a null waypoint and a count of 0 are passed on.
            CommonWayPointCtor(header, source, null, 0, workflowContext);
        }

        internal PackageViewModel(bool header, SourceColisageEnum source, WayPoint wp, WayPointPackage pkg, int count, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            if (pkg != null)
            {
                SetPackage(pkg);
            }

            CommonWayPointCtor(header, source, wp, count, workflowContext);
        }

        internal PackageViewModel(bool header, SourceColisageEnum source, WayPoint wp, WayPointAnnouncedPackage pkg, int count, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            if (pkg != null)
            {
                SetPackage(pkg);
            }

            CommonWayPointCtor(header, source, wp, count, workflowContext);
        }

        /// <summary>
        /// Rebuilds the model in place from the source objects it holds. It clears the three caches
        /// first, then replays setup in the constructors' order: package, mission, mission setup,
        /// then waypoint packages and waypoint setup.
        /// </summary>
        protected internal override IWorkflowResponse Update(WorkflowContext workflowContext)
        {
            linkedTransport = null;
            sizes = null;
            packageHistoryLines = null;
            if (Package != null) { SetPackage(Package); }
            if (Mission != null) { SetMission(Mission); }
            // Mission setup runs after both SetPackage and SetMission, so it sees the refreshed
            // package and mission fields.
            if (Package != null) { CommonMissionCtor(Source, Package, workflowContext); }
            if (WayPointPackage != null) { SetPackage(WayPointPackage); }
            if (WayPointAnnouncedPackage != null) { SetPackage(WayPointAnnouncedPackage); }
            // The header flag is derived from whether TransportHeader is non-blank, because the
            // original constructor argument is not stored.
            if (WayPoint != null) { CommonWayPointCtor(!string.IsNullOrWhiteSpace(TransportHeader), Source, WayPoint, WaypointCount, workflowContext); }

            return base.Update(workflowContext);
        }

        /// <summary>
        /// Recherche les informations liées au colis dans le contexte courant :
        /// mission, références, ... 
        /// </summary>
        /// <param name="package"></param>
        private void SetPackage(Package package)
        {
            // A null package leaves every field unchanged, including a Package set earlier.
            if (package == null) return;

            Package = package;
            // A blank or whitespace type is normalized to null, so later checks only need to test
            // for null or blank.
            PackageType = !string.IsNullOrWhiteSpace(package.Type) ? package.Type : null;
            Barcode = package.BarCode;
        }

        private void SetMission(Mission mission)
        {
            Mission = mission;
            // When the mission is null, Mission is cleared but CodeEtatOrdre, IdOm, IdOt,
            // IsTracked and the address ids keep their previous values.
            if (mission == null) return;

            CodeEtatOrdre = mission.State;
            IdOm = mission.MissionNumber;
            IdOt = mission.InternalMissionID;

            IsTracked = mission.IsMissionTracked();

            // The pickup address id is filled only once the mission reports it as picked up;
            // otherwise it stays 0, which makes AdresseActionEnlevement skip its lookup.
            if (mission.IsPickedUp())
                IdAdresseActionEnlevement = mission.PickedUpPoint.AddressId;

            // The delivery address id follows the same rule, using the IsDelivered(true) test.
            if (mission.IsDelivered(true))
                IdAdresseActionLivraison = mission.DeliveryPoint.AddressId;
        }

        /// <summary>
        /// Copies the raw dimensions, builds the Dimension text and fills SizeByUnit and WeightInKg
        /// from the package's size list.
        /// </summary>
        private void SetSizes(Package pkg, WorkflowContext workflowContext)
        {
            // Hauteur/Longueur/Largeur envoyés dans l'unité du colis
            this.Hauteur = pkg.Height;
            this.Longueur = pkg.Length;
            this.Largeur = pkg.Width;

            // Si dimensions non nulles
            if (!pkg.Length.NearlyEqual(0) || !pkg.Width.NearlyEqual(0) || !pkg.Height.NearlyEqual(0))
            {
                // Length, width and height appear in that order, joined by "x" and followed by the
                // package size unit. Dimension stays untouched when all three are near zero.
                this.Dimension = string.Format(CultureInfo.InvariantCulture, 
                    "{0}x{1}x{2} {3}", pkg.Length, pkg.Width, pkg.Height, pkg.SizeUnit);
            }

            // Without size entries, SizeByUnit and WeightInKg keep their previous values.
            if (pkg.Sizes.IsCollectionNullOrEmpty()) return;

            this.SizeByUnit = SizesToString(pkg.Sizes);

            // Falls back to "KGS" only when the engine has no options object; with options
            // present, the configured code is used as-is.
            var defaultWheightUnit = "KGS";
            if (workflowContext.Engine.Options != null)
            {
                defaultWheightUnit = workflowContext.Engine.Options.CodeUnitePoidsColisageParDefaut;
            }

            // Takes the first size whose unit equals the default weight code exactly; if none
            // matches, WeightInKg is left unchanged.
            Size defaultSizeUnit = pkg.Sizes.SafeFirstOrDefault(s => s.Unit == defaultWheightUnit);
            if (defaultSizeUnit != null) this.WeightInKg = defaultSizeUnit.Quantity;
        }

        /// <summary>
        /// Joins sizes as Unit:Quantity pairs, each followed by a semicolon, using invariant
        /// culture. For units KGS=12 and M3=2 the result is "KGS:12;M3:2;". TrimEnd strips only
        /// whitespace, so the final semicolon stays. An empty sequence gives an empty string.
        /// </summary>
        internal static string SizesToString(IEnumerable<Size> sizes)
        {
            // A null sequence throws here, before a builder is taken from the pool.
            if (sizes == null) throw new ArgumentNullException("sizes");

            // use pooled StringBuilder 
            System.Text.StringBuilder sb = Tools.StringBuilderPool.Shared.Get();
            try
            {
                foreach (var s in sizes)
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture, "{0}:{1};", s.Unit, s.Quantity);
                }

                return sb.ToString().TrimEnd();
            }
            finally { Tools.StringBuilderPool.Shared.Return(sb); }
        }

        /// <summary>
        /// Builds the Details summary line and sets Etat. It reads PackageType and Barcode from
        /// this instance rather than from pkg, so SetPackage must run first.
        /// </summary>
        private void SetDetails(Package pkg, WorkflowContext workflowContext)
        {
            System.Text.StringBuilder sb = Tools.StringBuilderPool.Shared.Get();
            try
            {
                // Nb colis
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0} x ", (int)pkg.Quantity);

                // Colis:
                if (!this.PackageType.IsNullOrWhiteSpace())
                {
                    // With a type present, the barcode is appended after it unless barcodes are
                    // hidden or blank: type PAL with barcode ABC and state LIV gives "3 x PAL ABC;
                    // LIV".
                    if (!viewModelParameters.HidePackageBarcodes && !this.Barcode.IsNullOrWhiteSpace())
                    {
                        sb.AppendFormat(CultureInfo.InvariantCulture, "{0} {1}", this.PackageType, this.Barcode);
                    }
                    else
                    {
                        sb.Append(this.PackageType);
                    }
                }
                else if (!this.Barcode.IsNullOrWhiteSpace())
                {
                    // Without a type, the barcode is shortened by EllipsisCutString to 17
                    // characters.
                    sb.Append(this.Barcode.EllipsisCutString(17));
                }
                else
                {
                    // With neither a type nor a barcode, a localized "not identified" label is
                    // used.
                    sb.Append(EmbeddedLocalization.GetTranslation("Colis_Non_Identifié", workflowContext));
                }

                // Etat:
                if (!pkg.State.IsNullOrWhiteSpace())
                {
                    // Etat is set only when the package state is non-blank; otherwise it keeps any
                    // earlier value and no "; state" suffix is added.
                    this.Etat = pkg.State;
                    sb.AppendFormat(CultureInfo.InvariantCulture, "; {0}", pkg.State);
                }

                this.Details = sb.ToString();
            }
            finally { Tools.StringBuilderPool.Shared.Return(sb); }
        }

        /// <summary>
        /// Resolves the configured package family, then rebuilds both reference lists from scratch.
        /// </summary>
        private void SetPackageReferences(Package pkg, WorkflowContext workflowContext)
        {
            // Famille paramétrée
            var type = OrderHelpers.GetPackageNatureForType(pkg.IdType, pkg.Type, workflowContext);
            // A failed lookup is logged but does not stop the method; PackageFamily is set only if
            // data came back, and the possibly null type data is still passed to each reference
            // model.
            if (type.Succeeded == false) type.LogAsError(workflowContext);
            if (type.Data != null)
            {
                PackageFamily = type.Data.PackageFamily;
            }

            // References Colis
            AllPackageReferences = new List<PackageReferenceViewModel>();
            // Both lists are recreated before the empty check, so a package without references
            // ends with two empty lists rather than null.
            PackageReferences = new List<PackageReferenceViewModel>();

            if (Package.PackageReferences.IsCollectionNullOrEmpty())
                return;

            // AllPackageReferences keeps every reference in source order, while PackageReferences
            // keeps only visible ones and is then sorted by Index.
            foreach (var pkgRef in Package.PackageReferences)
            {
                var refModel = new PackageReferenceViewModel(pkg, type.Data, pkgRef.Convert(), viewModelParameters.HidePackageReferenceLabel, false);

                AllPackageReferences.Add(refModel);
                if (refModel.Visible)
                    this.PackageReferences.Add(refModel);
            }

            this.PackageReferences.Sort((a, b) => a.Index.CompareTo(b.Index));
        }

        /// <summary>
        /// For a waypoint package, Details is just the barcode shortened to 20 characters, and Id
        /// takes the waypoint package id.
        /// </summary>
        private void SetPackage(WayPointPackage pkg)
        {
            this.Barcode = pkg.Barcode;
            this.Details = pkg.Barcode.EllipsisCutString(20);
            this.WayPointPackage = pkg;
            PackageType = !pkg.PackageType.IsNullOrWhiteSpace() ? pkg.PackageType : null;
            Id = pkg.WayPointPackageId;
        }

        /// <summary>
        /// An announced package sets only Barcode and Id; PackageType and Details are not touched.
        /// </summary>
        private void SetPackage(WayPointAnnouncedPackage pkg)
        {
            Barcode = pkg.Barcode;
            WayPointAnnouncedPackage = pkg;
            Id = pkg.WayPointAnnouncedPackageId;
        }

        /// <summary>
        /// Code barre
        /// </summary>
        public string Barcode { get; set; }
        /// <summary>
        /// Identifiant du colis
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Identifiant numérique interne de la mission parente
        /// </summary>
        public int IdOt { get; set; }
        /// <summary>
        /// Identifiant fonctionnel de la mission parente
        /// </summary>
        public int IdOm { get; set; }
        /// <summary>
        /// Quantité de colis dans la ligne
        /// </summary>
        public FlowNumeric Quantity { get; set; }
        /// <summary>
        /// Filled from a custom header or from the mission header; Update treats a non-blank value
        /// as the header flag when it rebuilds waypoint data.
        /// </summary>
        public string TransportHeader { get; set; }
        /// <summary>
        /// Dimension / Unité principale
        /// </summary>
        public FlowNumeric Hauteur { get; set; }
        /// <summary>
        /// Dimension / Unité principale
        /// </summary>
        public FlowNumeric Largeur { get; set; }
        /// <summary>
        /// Dimension / Unité principale
        /// </summary>
        public FlowNumeric Longueur { get; set; }
        /// <summary>
        /// Descriptif du colis
        /// </summary>
        public string Details { get; set; }
        /// <summary>
        /// Iformation de la source de colis
        /// </summary>
        public SourceColisageEnum Source { get; set; }
        /// <summary>
        /// Nature du colis
        /// </summary>
        public string PackageType { get; set; }
        /// <summary>
        /// Famille du colis
        /// </summary>
        public string PackageFamily { get; set; }
        /// <summary>
        /// Code colis
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// Etat du colis
        /// </summary>
        public string Etat { get; set; }
        /// <summary>
        /// Dimensions
        /// </summary>
        public string Dimension { get; set; }
        /// <summary>
        /// Encombrements par unité
        /// </summary>
        public string SizeByUnit { get; set; }
        /// <summary>
        /// Poids en KG
        /// </summary>
        public FlowNumeric WeightInKg { get; set; }

        /// <summary>
        /// References colis
        /// </summary>
        public List<PackageReferenceViewModel> PackageReferences { get; set; }
        /// <summary>
        /// Idem mais y compris les visible=0 (pour Xml ou affichages autres)
        /// </summary>
        public List<PackageReferenceViewModel> AllPackageReferences { get; set; }

        /// <summary>
        /// Identifian d'adresse
        /// </summary>
        public int IdAdresseActionEnlevement { get; set; }
        /// <summary>
        /// Identifian d'adresse
        /// </summary>
        public int IdAdresseActionLivraison { get; set; }

        /// <summary>
        /// Nombre de points de passage
        /// </summary>
        public int WaypointCount { get; set; }

        #region def. ajustement colis non affecté missions enETC
        /// <summary>
        /// Code état de l'ordre
        /// </summary>
        public string CodeEtatOrdre { get; set; }
        /// <summary>
        /// Etat identique à l'état courant
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal bool EtatIdentiqueAuCourant => (SubstateResolver.GetPackageStateCode(CreateWorkflowContext().GetCurrentFrame()) ?? string.Empty) == (this.Etat ?? string.Empty);
        /// <summary>
        /// Adresse action enlèvement
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal AddressViewModel AdresseActionEnlevement
        {
            get
            {
                // An id of 0 means no pickup address was recorded; a placeholder holding that id
                // is returned without any lookup.
                if (this.IdAdresseActionEnlevement == 0)
                {
                    return new AddressViewModel
                    {
                        IdAdresse = this.IdAdresseActionEnlevement        
                    };
                }
                else
                {
                    WorkflowContext workflowContext = this.CreateWorkflowContext();
                    var adrc = AddressFilterCapture.GetAddress(this.IdAdresseActionEnlevement, workflowContext);
                    // Not cached: every read performs a new lookup, and a lookup with no data
                    // yields an empty address model.
                    var result = adrc.Data != null ? new AddressViewModel(adrc.Data, workflowContext) : new AddressViewModel();

                    ViewModelBase.SetViewModelFlags(workflowContext, result, this);
                    return result;
                }
            }
        }
        [XmlIgnore]
        [JsonIgnore]
        internal AddressViewModel AdresseActionLivraison
        {
            get
            {
                // Same rule as the pickup address: id 0 returns a placeholder without a lookup.
                if (this.IdAdresseActionLivraison == 0)
                {
                    return new AddressViewModel
                    {
                        IdAdresse = this.IdAdresseActionLivraison        
                    };
                }
                else
                {
                    WorkflowContext workflowContext = this.CreateWorkflowContext();
                    var adrc = AddressFilterCapture.GetAddress(this.IdAdresseActionLivraison, workflowContext);
                    var result = adrc.Data != null ? new AddressViewModel(adrc.Data, workflowContext) : new AddressViewModel();

                    ViewModelBase.SetViewModelFlags(workflowContext, result, this);
                    return result;
                }
            }
        }

        /// <summary>
        /// Ordre associé
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal OrderViewModel OrdreAssocie
        {
            get 
            { 
                // The first read builds the order and keeps it in linkedTransport until Update
                // clears it.
                if (linkedTransport != null)
                    return linkedTransport;

                var mission = GetMissionDto();
                var workflowContext = CreateWorkflowContext();
                if (mission != null)
                {
                    linkedTransport = new OrderViewModel(mission, workflowContext);
                }
                else
                {
                    // Without a mission, the parent order model is reused if the parent is an
                    // OrderViewModel; otherwise a minimal order carrying only IdOt and IdOm is
                    // created.
                    linkedTransport = this.ParentDataSource as OrderViewModel ?? new OrderViewModel{ IdOt = IdOt, IdOm = IdOm };
                }

                ViewModelBase.SetViewModelFlags(workflowContext, linkedTransport, this);
                return linkedTransport;
            }
        }

        /// <summary>
        /// Never returns null: a failed query is logged and an empty list is returned, and null
        /// data also becomes an empty list.
        /// </summary>
        private static List<PackageViewModel> GetAllPackages(bool useContext, WorkflowContext workflowContext)
        {
            var allPackagesR = OrderHelpers.GetAllPackages(useContext, workflowContext);
            if (allPackagesR.Succeeded == false)
            {
                allPackagesR.LogAsError(workflowContext);
                return new List<PackageViewModel>();
            }

            var allPackages = allPackagesR.Data ?? new List<PackageViewModel>();
            return allPackages;
        }
        /// <summary>
        /// Filters the package list down to those matching link, after removing every entry whose
        /// Id equals this one. When Id is 0, this also drops every other package with Id 0.
        /// </summary>
        private List<PackageViewModel> GetLinkedPackages(bool useContext, Predicate<PackageViewModel> link, WorkflowContext workflowContext)
        {
            var allPackages = GetAllPackages(useContext, workflowContext);

            // Retire le colis de lui même : discutable... il est parfois peut être utile de voir son état initial.
            allPackages.RemoveAll((p) => p.Id == Id);
            allPackages.RemoveAll((p) => !link(p));

            ViewModelBase.SetViewModelsFlags(workflowContext, allPackages, this);
            return allPackages;
        }
        /// <summary>
        /// Compares reference values at the same index with ==, so when this package has no value
        /// there, other packages with no value at that index match too.
        /// </summary>
        private List<PackageViewModel> GetSiblingsByReference(bool useContext, int refIndex, WorkflowContext workflowContext)
        {
            var refValue = GetReferenceValue(refIndex);
            return GetLinkedPackages(useContext, (p) => p.GetReferenceValue(refIndex) == refValue, workflowContext);
        }
        /// <summary>
        /// Searches AllPackageReferences, which includes hidden references, for the entry with the
        /// given Index; it returns null when the list is empty or no entry matches.
        /// </summary>
        private string GetReferenceValue(int index)
        {
            if (AllPackageReferences.IsCollectionNullOrEmpty()) return null;

            var pkrRef = AllPackageReferences.SafeFirstOrDefault((item) => item.Index == index);
            if (pkrRef == null) return null;
            return pkrRef.Valeur;
        }

        /// <summary>
        /// Reference1 to Reference8 read indexes 0 to 7 respectively.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal string Reference1 { get { return GetReferenceValue(0); } }
        [XmlIgnore]
        [JsonIgnore]
        internal string Reference2 { get { return GetReferenceValue(1); } }
        [XmlIgnore]
        [JsonIgnore]
        internal string Reference3 { get { return GetReferenceValue(2); } }
        [XmlIgnore]
        [JsonIgnore]
        internal string Reference4 { get { return GetReferenceValue(3); } }
        [XmlIgnore]
        [JsonIgnore]
        internal string Reference5 { get { return GetReferenceValue(4); } }
        [XmlIgnore]
        [JsonIgnore]
        internal string Reference6 { get { return GetReferenceValue(5); } }
        [XmlIgnore]
        [JsonIgnore]
        internal string Reference7 { get { return GetReferenceValue(6); } }
        [XmlIgnore]
        [JsonIgnore]
        internal string Reference8 { get { return GetReferenceValue(7); } }

        /// <summary>
        /// The InContext variants pass true as useContext to the package query; the variants below
        /// pass false. Each read rebuilds the list, since no cache is kept.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal List<PackageViewModel> SiblingsByCodeInContext { get { return GetLinkedPackages(true, (p) => p.Code == this.Code, CreateWorkflowContext()); } }
        [XmlIgnore]
        [JsonIgnore]
        internal List<PackageViewModel> SiblingsByRef1InContext { get { return GetSiblingsByReference(true, 0, CreateWorkflowContext()); } }
        [XmlIgnore]
        [JsonIgnore]
        internal List<PackageViewModel> SiblingsByRef2InContext { get { return GetSiblingsByReference(true, 1, CreateWorkflowContext()); } }
        [XmlIgnore]
        [JsonIgnore]
        internal List<PackageViewModel> SiblingsByRef3InContext { get { return GetSiblingsByReference(true, 2, CreateWorkflowContext()); } }

        [XmlIgnore]
        [JsonIgnore]
        internal List<PackageViewModel> SiblingsByCode { get { return GetLinkedPackages(false, (p) => p.Code == this.Code, CreateWorkflowContext()); } }
        [XmlIgnore]
        [JsonIgnore]
        internal List<PackageViewModel> SiblingsByRef1 { get { return GetSiblingsByReference(false, 0, CreateWorkflowContext()); } }
        [XmlIgnore]
        [JsonIgnore]
        internal List<PackageViewModel> SiblingsByRef2 { get { return GetSiblingsByReference(false, 1, CreateWorkflowContext()); } }
        [XmlIgnore]
        [JsonIgnore]
        internal List<PackageViewModel> SiblingsByRef3 { get { return GetSiblingsByReference(false, 2, CreateWorkflowContext()); } }

        /// <summary>
        /// Encombrement du linéaire unité paramétrée
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal FlowDictionary<string, FlowNumeric> EncombrementParUnite
        {
            get
            {
                // Builds a new dictionary on every read, setting each Unite key to its Quantite
                // from Encombrement. With no sizes, the result is an empty dictionary rather than
                // null.
                var result = new FlowDictionary<string, FlowNumeric>();
                if (!Encombrement.IsCollectionNullOrEmpty())
                {
                    foreach (var size in Encombrement)
                    {
                        result.Set(size.Unite, size.Quantite);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Encombrement du linéaire unité paramétrée
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal FlowDictionary<string, FlowNumeric> EncombrementParUniteExclu { get { return MathAndUnitTools.AggregateByKey(EncombrementParUnite); } }

        /// <summary>
        /// Le colis est suivi
        /// </summary>
        public bool IsTracked { get; set; }

        #region param avancés colis - historique

        /// <summary>
        /// Encombrements du colis
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal List<PackageSizeViewModel> Encombrement
        {
            get
            {
                // Lazily built on first read and kept until Update clears it; with no package DTO
                // or no sizes, it becomes an empty list with no flags set.
                if (sizes == null)
                {
                    var pkg = GetPackageDto();
                    if (pkg == null || pkg.Sizes.IsCollectionNullOrEmpty())
                        sizes = new List<PackageSizeViewModel>();
                    else
                    {
                        // Each size model is stamped with this package's Id, with IdOm as
                        // OrderMovementId and IdOt as ShipmentOrderId.
                        sizes = pkg.Sizes.SafeConvertAll(item =>
                        {
                            var s = new PackageSizeViewModel(item);
                            s.IdColis = this.Id;
                            s.OrderMovementId = this.IdOm;
                            s.ShipmentOrderId = this.IdOt;
                            return s;
                        });

                        ViewModelBase.SetViewModelsFlags(CreateWorkflowContext(), sizes, this);
                    }
                }

                return sizes;
            }
        }

        /// <summary>
        /// Retourne le DtoPackage associé à l'objet
        /// </summary>
        private Package GetPackageDto()
        {
            // l'objet est peut-être déjà une ressource
            if (Package != null)
                return Package;

            // With no held package and an Id of 0, there is nothing to match, so the mission is
            // not queried.
            if (Id == 0)
                return null;

            // sinon, chercher la ressource par rapport à l'identité du colis dans une ressource OT
            var pkg = GetMissionDto();
            if (pkg == null || pkg.Packages.IsCollectionNullOrEmpty())
                return null;

            // Picks the first package in the mission DTO whose Id equals this Id; the result is
            // null when none matches.
            var xDtoPackage = pkg.Packages.SafeFirstOrDefault((item) => { return item.Id == Id; });
            return xDtoPackage;
        }

        [XmlIgnore]
        [JsonIgnore]
        protected internal override object Dto => GetPackageDto();
        [XmlIgnore]
        [JsonIgnore]
        internal string PackageStateCodes
        {
            get
            {
                // Joins the StateCode of each history line, which may include the synthesized
                // current-state line added by PackageHistoryLines.
                return CollectionExtensions.JoinValues(PackageHistoryLines.SafeConvertAll(item => item.StateCode));
            }
        }
        /// <summary>
        /// Affiche l'historique du colis.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal List<PackageHistoryLineViewModel> PackageHistoryLines
        {
            get
            {
                // Built once and cached until Update. When the package has no recorded history, a
                // single line for Etat, stamped with the current UTC time, is added, and only if
                // Etat is non-blank.
                if (packageHistoryLines == null)
                {
                    var pkg = GetPackageDto();
                    if (pkg == null || pkg.PackageHistoryLines.IsCollectionNullOrEmpty())
                    {
                        packageHistoryLines = new List<PackageHistoryLineViewModel>();
                        if (!Etat.IsNullOrWhiteSpace())
                        {
                            var workflowContext = CreateWorkflowContext();
                            packageHistoryLines.Add(new PackageHistoryLineViewModel(new API.DispatchMobile.PackageHistoryLine() { StateCode = this.Etat, DateUtc = DateTime.UtcNow }, workflowContext));
                            ViewModelBase.SetViewModelsFlags(workflowContext, packageHistoryLines, this);
                        }
                    }
                    else
                    {
                        var context = CreateWorkflowContext();
                        packageHistoryLines = pkg.PackageHistoryLines.SafeConvertAll((phl) => new PackageHistoryLineViewModel(phl, context));
                        // When no recorded line carries the current Etat, a line for it, stamped
                        // with the current UTC time, is appended after the recorded ones.
                        if (!packageHistoryLines.Exists(item => item.StateCode == this.Etat))
                        {
                            packageHistoryLines.Add(new PackageHistoryLineViewModel(new API.DispatchMobile.PackageHistoryLine() { StateCode = this.Etat, DateUtc = DateTime.UtcNow }, context));
                        }

                        ViewModelBase.SetViewModelsFlags(context, packageHistoryLines, this);
                    }
                }

                return packageHistoryLines;
            }
        }
        #endregion
        #endregion

        #region def colis affichés dans l'arbre des OT
        /// <summary>
        /// Source objects held for Update, which replays setup from whichever of them are non-null.
        /// </summary>
        internal Mission Mission { get; private set; }
        internal Package Package { get; private set; }
        internal WayPoint WayPoint { get; private set; }
        internal WayPointPackage WayPointPackage { get; private set; }
        internal WayPointAnnouncedPackage WayPointAnnouncedPackage { get; private set; }

        /// <summary>
        /// Nombre d'enlèvements total sur l'OT
        /// </summary>
        public int NbEnlevement { get; set; }
        /// <summary>
        /// Nombre de livraisons total sur l'OT
        /// </summary>
        public int NbLivraison { get; set; }
        #endregion
    }
}
