namespace TorreRix.Engine.RequestAndOperation.DispatchMobile
{
    using API.DispatchMobile;
    using Controllers.API.DispatchMobile;
    using Core.ExtensionMethods;
    using Interfaces;
    using Interfaces.DispatchMobile;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;
    using ViewModels;
    using ViewModels.DispatchMobile;

    public partial class DispatchMobileEntities : IDispatchMobileEntities, IEntities
    {
        public DispatchMobileEntities()
        {
            // Taken at construction in UTC. A deserialized instance gets the serialized value
            // instead, because the setter is public.
            this.InsertionDateUtc = DateTime.UtcNow;
            // Every list starts empty rather than null, so counting and conversion work on a fresh
            // instance. Deserialization can still assign null, and the null-tolerant helpers cover
            // that case.
            this.Addresses = new List<Address>();
            this.Missions = new List<Mission>();
            this.Packages = new List<Package>();
            this.NewPackagesForUndo = new List<Package>();
            this.WayPointPackages = new List<WayPointPackage>();
            this.NewWayPointPackagesForUndo = new List<WayPointPackage>();
            this.WayPointAnnouncedPackages = new List<WayPointAnnouncedPackage>();
            this.WayPoints = new List<WayPoint>();
        }

        public DispatchMobileEntities(WorkflowEngine workflowEngine) : this()
        {
            // A null engine is rejected here, while the parameterless constructor leaves Engine
            // null for deserialization.
            if (workflowEngine == null)
            {
                throw new ArgumentNullException(nameof(workflowEngine));
            }

            this.Engine = workflowEngine;
        }

        public BarcodeMatchResult DecodedBarcode { get; set; }
        public string BarcodeRaw { get; set; }
        public string CustomerCode { get; set; }
        public string ServiceCode { get; set; }
        public string AgencyCode { get; set; }
        public List<Address> Addresses { get; set; }
        public List<Mission> Missions { get; set; }

        /// <summary>
        /// Liste des articles qu'on retournera dans les entités retournées par le webservice.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        internal List<OrderViewModel> OrderViewModels
        {
            get
            {
                // A new context, and new view models, are built on every read, so callers should
                // read this property once and keep the result. It needs Engine to be set, which
                // after deserialization only happens through RebindDataSource.
                var context = Extension.CreateWorkflowContext(this.Engine, false, this.Engine.ScreenController.CurrentScreenId);
                var orderViews = this.Missions.SafeConvertAll<Mission, OrderViewModel>(new OrderViewModel.OrderViewModelConverter(context));
                ViewModelBase.SetViewModelsFlags(context, orderViews, null);
                return orderViews;
            }
        }

        public List<Package> Packages { get; set; }

        /// <summary>
        /// Liste des articles créés en base lors de la saisie courante. Nous souhaitons utiliser cette liste pour les annules en cas de transmission échouée.
        /// </summary>
        public List<Package> NewPackagesForUndo { get; set; }

        public List<WayPoint> WayPoints { get; set; }
        public List<WayPointPackage> WayPointPackages { get; set; }
        /// <summary>
        /// Liste des articles de point de passage créés en base lors de la saisie courante. Nous souhaitons utiliser cette liste pour les annules en cas de transmission échouée.
        /// </summary>
        public List<WayPointPackage> NewWayPointPackagesForUndo { get; set; }
        public List<WayPointAnnouncedPackage> WayPointAnnouncedPackages { get; set; }
        public bool RechercheAdresseFaite { get; set; }
        public bool RechercheColisFaite { get; set; }
        public bool RechercheOrdreFaite { get; set; }
        public bool RecherchePointDePassageFaite { get; set; }
        public bool ScanForce { get; set; }
        public bool IsScan { get; set; }
        public bool AllowDuplicateEntity { get; set; }
        public bool IsPackageBarcode { get; set; }

        public DateTime InsertionDateUtc { get; set; }

        /// <summary>
        /// Donnée qui sera utilisée dans le raise d'exception coté serveur pour aider à tracker le problème
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public string BarcodeValue
        {
            get
            {
                // Falls back to the raw scan when decoding produced nothing, so error reports
                // always carry whatever was read.
                if (this.DecodedBarcode == null)
                {
                    return this.BarcodeRaw;
                }
                return this.DecodedBarcode.Barcode;
            }
        }

        /// <summary>
        /// Donnée qui sera utilisée dans le raise d'exception coté serveur pour aider à tracker le problème
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public string Typo
        {
            get
            {
                // Yields an empty string, never null, when there is no decoded barcode or no
                // typology.
                if (this.DecodedBarcode == null || this.DecodedBarcode.PackageTypologyCode == null)
                {
                    return string.Empty;
                }
                return this.DecodedBarcode.PackageTypologyCode;
            }
        }

        /// <summary>
        /// Excluded from JSON and XML, so Engine is null after deserialization until
        /// RebindDataSource is called with the current context.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        // à initialiser via l'instance que l'on doit trouver en session imperativement
        internal WorkflowEngine Engine { get; private set; }

        /// <summary>
        /// Precedence: a package barcode always counts as exactly one parcel, even when Packages or
        /// WayPointPackages are filled. Otherwise Packages wins over WayPointPackages, so a request
        /// holding both reports only the package count. Empty or null lists give 0.
        /// </summary>
        public int GetHandledPackageCount()
        {
            if (this.IsPackageBarcode)
            {
                return 1;
            }

            if (!this.Packages.IsCollectionNullOrEmpty())
            {
                return this.Packages.SafeListCount();
            }

            if (this.WayPointPackages.IsCollectionNullOrEmpty())
            {
                return 0;
            }

            return this.WayPointPackages.SafeListCount();
        }

        #region Default reference

        /// <summary>
        /// Réinitialiser les bindings après avoir instancié un objet par déserialization
        /// </summary>
        public void RebindDataSource(WorkflowContext workflowContext)
        {
            if (workflowContext == null)
            {
                throw new ArgumentNullException(nameof(workflowContext));
            }

            // Restores the engine reference that serialization drops; OrderViewModels depends on
            // it.
            this.Engine = workflowContext.Engine;
        }

        /// <summary>
        /// Initialiser les paramètres manquants à partir des paramètres globaux
        /// </summary>
        public void InitDefaultReferences(WorkflowContext workflowContext)
        {
            // Customer code is resolved first, and agency and service codes follow in this order.
            this.InitDefaultCustomerCode(workflowContext);
            this.InitDefaultAgencyCode(workflowContext);
            this.InitDefaultServiceCode(workflowContext);
        }

        /// <summary>
        /// Valorise le code client en utilisant les données disponibles
        /// </summary>
        private void InitDefaultCustomerCode(WorkflowContext context)
        {
            // A customer code already set, for example by the caller or by deserialization, is
            // never overwritten.
            if (!this.CustomerCode.IsNullOrWhiteSpace())
            {
                return;
            }

            // A code decoded from the barcode is preferred over the orders and the global
            // registry; whitespace-only values count as missing at every step.
            if (this.DecodedBarcode != null && !this.DecodedBarcode.CustomerCode.IsNullOrWhiteSpace())
            {
                this.CustomerCode = this.DecodedBarcode.CustomerCode;
                return;
            }

            // The order's customer code is only taken when exactly one order is present; with zero
            // or several orders the choice would be ambiguous, so the code falls through to the
            // registry value.
            if (this.Missions.SafeListCountEquals(1))
            {
                this.CustomerCode = this.Missions.First().CustomerCode;
                return;
            }

            // Last resort, reached when neither the barcode nor a single order gives a code. The
            // registry value is assigned as returned, so it may itself be empty.
            this.CustomerCode = RequestApiRegistry.GetCustomerCode(context).Data;
        }
        #endregion        
    }

    /// <summary>
    /// Only carries data: the barcode and its configuration id go in, and TransportIdResponse holds
    /// the transport id that comes back.
    /// </summary>
    public class SearchTransportByBarcodeCommand : IBeforeSendingRequestCommand
    {
        public string Barcode { get; set; }
        public int BarcodeConfigurationId { get; set; }
        public int TransportIdResponse { get; set; }
    }
}

namespace TorreRix.Engine.RequestAndOperation.DispatchQuai
{
    using API.DispatchQuai;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Entité de dispatch
    /// </summary>
    public class DispatchScanEntities : EntitiesBase, IEntities
    {
        public DispatchScanEntities() : base()
        {
            this.InsertionDateUtc = DateTime.UtcNow;
            this.Transports = new List<DispatchTransport>();
        }

        public DispatchScanEntities(WorkflowEngine workflowEngine) : this()
        {
            if (workflowEngine == null)
            {
                throw new ArgumentNullException(nameof(workflowEngine));
            }

            this.Engine = workflowEngine;
        }

        /// <summary>
        /// Remplace les bindings
        /// </summary>
        public void RebindDataSource(WorkflowContext workflowContext)
        {
            if (workflowContext == null)
            {
                throw new ArgumentNullException(nameof(workflowContext));
            }

            this.Engine = workflowContext.Engine;
        }

        public int GetHandledPackageCount()
        {
            // The dock scan entity keeps no parcel lists, so it always reports zero handled
            // parcels.
            return 0;
        }

        /// <summary>
        /// No codes are defaulted for dock scans, so this call does nothing by design.
        /// </summary>
        public void InitDefaultReferences(WorkflowContext workflowContext)
        {
        }

        /// <summary>
        /// Liste des articles
        /// </summary>
        public List<DispatchTransport> Transports { get; set; }

        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        internal WorkflowEngine Engine { get; private set; }
        public string BarcodeRaw { get; set; }
        public DateTime InsertionDateUtc { get; set; }
        public bool IsScan { get; set; }

        /// <summary>
        /// Donnée qui sera utilisée dans le raise d'exception coté serveur pour aider à tracker le problème
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [XmlIgnore]
        public string BarcodeValue
        {
            get
            {
                // Without a decoder, the raw scan is the only barcode value available.
                return this.BarcodeRaw;
            }
        }
    }
}
