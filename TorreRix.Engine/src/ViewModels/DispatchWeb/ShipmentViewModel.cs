namespace TorreRix.Engine.ViewModels.DispatchWeb
{
    #region

    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Serialization;
    using TorreRix.Engine.Core;
    using TorreRix.Engine.Core.API;
    using TorreRix.Engine.Core.ExtensionMethods;
    using TorreRix.Engine.Core.Interfaces;
    using TorreRix.Engine.Tools;
    using TorreRix.Engine.ViewModels.DispatchMobileWeb;
    using TorreRix.Engine.ViewModels.Mutualized;
    using API.DispatchWeb;

    #endregion

    /// <summary>
    /// Représente la Vue détaillée d'un ordre de mission
    /// </summary>
    public sealed class ShipmentViewModel : ViewModelBase, IViewModelConverter<ShipmentViewModel>
    {
        #region Membres

        /// <summary>
        /// Code chauffeur
        /// </summary>
        private string codeChauffeur;
        /// <summary>
        /// Libellé du chauffeur
        /// </summary>
        private string libelleChauffeur;
        /// <summary>
        /// Code du client
        /// </summary>
        private string codeClient;
        /// <summary>
        /// Libellé du client
        /// </summary>
        private string libelleClient;
        /// <summary>
        /// Code de l'état de l'ordre
        /// </summary>
        private string codeEtatOrdre;
        /// <summary>
        /// Code du sous-état
        /// </summary>
        private string codeSousEtat;
        /// <summary>
        /// Code de l'agence
        /// </summary>
        private string codeAgence;
        /// <summary>
        /// Code de la prestation
        /// </summary>
        private string codePrestation;
        /// <summary>
        /// Libellé de la prestation
        /// </summary>
        private string libellePrestation;
        /// <summary>
        /// Référence 1
        /// </summary>
        private string reference1;
        /// <summary>
        /// Référence 2
        /// </summary>
        private string reference2;
        /// <summary>
        /// Référence 3
        /// </summary>
        private string reference3;        
        /// <summary>
        /// Libellé de la référence 1
        /// </summary>
        private string libelleReference1;
        /// <summary>
        /// Libellé de la référence 2
        /// </summary>
        private string libelleReference2;
        /// <summary>
        /// Libellé de la référence 3
        /// </summary>
        private string libelleReference3;
        /// <summary>
        /// Recepisse de l'ordre de mission
        /// </summary>
        private string recepisse;
        /// <summary>
        /// Identifiant système de l'ordre de mission
        /// </summary>
        private int idOm;
        /// <summary>
        /// Etape à laquelle se trouve l'ordre de mission
        /// </summary>
        private int indexEtape;
        /// <summary>
        /// Identifiant de l'affrétement de l'ordre de mission
        /// </summary>
        private int idOt;
        /// <summary>
        /// Identifiant du devis de l'ordre de mission
        /// </summary>
        private FlowNumeric idDevis;
        /// <summary>
        /// Indique si l'ordre de mission fait un retour
        /// </summary>
        private bool avecRetour;
        /// <summary>
        /// Tableau des commentaires de l'ordre de mission
        /// </summary>
        private List<string> comments;
        /// <summary>
        /// Tableau des commentaires de l'ordre de mission provenant des objets mutualisés
        /// </summary>
        private List<MutualizedCommentViewModel> commentsAll;
        /// <summary>
        /// Code du donneur d'ordre
        /// </summary>
        private string codeDonneurOrdre;
        /// <summary>
        /// Nom du donneur d'ordre
        /// </summary>
        private string donneurOrdre;
        /// <summary>
        /// Numéro de LTA
        /// </summary>
        private string airWaybillNumber;
        /// <summary>
        /// Indique si l'ordre de mission est traçable
        /// </summary>
        private bool isTracked;
        /// <summary>
        /// Indique sur l'état de fragmentation de l'ordre de mission
        /// </summary>
        private bool isFragmented;
        private List<PackageWebViewModel> packages;
        /// <summary>
        /// Tableau de valeurs total mise à jour
        /// </summary>
        private List<PackageUnitSizesViewModel> totalUnitValues;
        /// <summary>
        /// Code de l'anomalie d'enlèvement
        /// </summary>
        private string pickupAnomalyCode;
        /// <summary>
        /// Code de l'anomalie de livraison
        /// </summary>
        private string deliveryAnomalyCode;
         /// <summary>
        /// Libellé de l'anomalie d'enlèvement
        /// </summary>
        private string pickupAnomalyLabel;
        /// <summary>
        /// Libellé de l'anomalie de livraison
        /// </summary>
        private string deliveryAnomalylabel;
        /// <summary>
        /// Description de l'anomalie d'enlèvement
        /// </summary>
        private string pickupAnomalyComment;
        /// <summary>
        /// Description de l'anomalie de livraison
        /// </summary>
        private string deliveryAnomalyComment;
        private FlowNumeric cashOnDeliveryAmount;
        /// <summary>
        /// Information concernant l'OM
        /// </summary>
        private string notes;
        /// <summary>
        /// Label de la situation 
        /// </summary>
        private string statusFriendlyLabel;
        /// <summary>
        /// Hors taxes
        /// </summary>
        private FlowNumeric prixHt;
        private FlowNumeric prixTtc;
        private string codeDevise;
        private string duree;
        private List<ShipmentHistoryViewModel> historique;
        private FlowBoolean isDevis;
        private string subcontractorTrackingUrl;
        private FlowBoolean isDevisSousApprobation;
         /// <summary>
        /// Structure représentant un point de passage (collecte/distribution)
        /// </summary>
        private ShipmentPointViewModel pickupPoint;
        private ShipmentPointViewModel deliveryPoint;

        /// <summary>
        /// Objet transport par defaut
        /// </summary>
        private Shipment shipment;

        #endregion

        #region Construction

        public ShipmentViewModel()
        {
        }

        /// <summary>
        /// Initialise une nouvelle instance
        /// </summary>
        /// <param name="shipment">Ordre de transport détaillée</param>
        internal ShipmentViewModel(Shipment shipment, WorkflowContext workflowContext) : base(workflowContext)
        {            
            // A view model cannot exist without its shipment, because every later step
            // dereferences it.
            if (shipment == null)
            {
                throw new ArgumentNullException(nameof(shipment));
            }

            this.Shipment = shipment;

            // The Shipment property must be set above, because every Set* step reads this.Shipment
            // rather than the parameter.
            this.SetStateAndHistory(workflowContext);

            // A missing identifier becomes 0. ToString returns this same number, so a shipment
            // without an id shows as "0".
            this.IdOm = shipment.Id.GetValueOrDefault();
            this.IdOt = shipment.InternalId.GetValueOrDefault();
            this.Recepisse = shipment.ReceiptNumber;
            this.AvecRetour = shipment.ShipmentIsRoundTrip;
            this.CashOnDeliveryAmount = shipment.CashOnDeliveryAmount;

            // The air waybill number is read only when the air data is loaded and holds a waybill.
            // Otherwise AirWaybillNumber stays null.
            if (shipment.TransportAirData is { IsLoaded: true, AirWaybill: { } })
            {
                this.AirWaybillNumber = shipment.TransportAirData.AirWaybill.AirWaybillNumber;
            }

            this.IsTracked = shipment.IsTracked();
            this.CodeAgence = shipment.AgencyCode;

            this.Notes = shipment.Notes;

            // Pickup and delivery points take the same shipment, and each takes its own address,
            // schedules and signer. The completed-date properties further down read these two
            // points, so the points must exist before those properties are used.
            this.PickupPoint = new ShipmentPointViewModel(
                new ShipmentPointViewModel.ShipmentPointViewModelParameters
                {
                    Address = shipment.FromAddress,
                    Shipment = shipment,
                    Schedule = shipment.PickupSchedules,
                    Signer = shipment.SignAtPickup
                },
                workflowContext);

            this.DeliveryPoint = new ShipmentPointViewModel(
                new ShipmentPointViewModel.ShipmentPointViewModelParameters
                {
                    Address = shipment.ToAddress,
                    Shipment = shipment,
                    Schedule = shipment.DeliverySchedules,
                    Signer = shipment.SignAtDelivery
                },
                workflowContext);

            // These steps each fill their own members from this.Shipment and none reads another's
            // output, so their order only matters for side effects inside the called helpers.
            this.SetStatusFriendlyLabel();
            this.SetAnomalies();
            this.SetReferences();
            this.SetInitialTransport();
            this.SetCustomerAndOrderer();
            this.SetService();
            this.SetComments(workflowContext);
            this.SetDriver();
            this.SetDevis();
            this.SetPackages(workflowContext);
        }

        private void SetStateAndHistory(WorkflowContext workflowContext)
        {
            this.CodeEtatOrdre = this.Shipment.ShipmentStatusCode;

            // CodeEtatOrdre is copied whether or not there is any history.
            if (!this.Shipment.ShipmentEventList.IsCollectionNullOrEmpty())
            {
                // Newest first. An event with no date sorts as the current local time, so undated
                // events land among the most recent.
                this.Historique = this.Shipment.ShipmentEventList
                    .OrderByDescending(item => item.Date ?? DateTimeTools.GetLocal(workflowContext))
                    .SafeConvertAll(item => new ShipmentHistoryViewModel(this.Shipment, item, workflowContext));

                // Because the list is newest first, this takes the most recent event that has a
                // non-blank sub-state code. If no event has one, CodeSousEtat stays null.
                var historyLastItem = this.Historique.FirstOrDefault(item => !item.CodeSousEtat.IsNullOrWhiteSpace());

                if (historyLastItem != null)
                {
                    this.CodeSousEtat = historyLastItem.CodeSousEtat;
                }
            }
            else
            {
                // With no events, the history is an empty list rather than null, so the screen can
                // always iterate it.
                this.Historique = new List<ShipmentHistoryViewModel>();
            }
        }

        private void SetStatusFriendlyLabel()
        {
            // A null status is compared as an empty string, so the comparison cannot throw. Only
            // the exact code "KO" (case-sensitive) gets the translated deleted label. Every other
            // status uses the label stored on the shipment.
            if ((this.Shipment.ShipmentStatusCode ?? string.Empty) == "KO")
            {
                this.StatusFriendlyLabel =
                    EmbeddedLocalization.GetTranslation("Common_Status_Deleted", this.CreateWorkflowContext());
            }
            else
            {                
                this.StatusFriendlyLabel = this.Shipment.ShipmentStatusLabel;
            }
        }

        private void SetAnomalies()
        {
            // When an anomaly is absent, its code, label and comment stay null rather than empty.
            if (this.Shipment.PickupAnomaly != null)
            {
                this.PickupAnomalyCode = this.Shipment.PickupAnomaly.Code;
                this.PickupAnomalyLabel = this.Shipment.PickupAnomaly.Label;
                this.PickupAnomalyComment = this.Shipment.PickupAnomaly.Comment;
            }

            if (this.Shipment.DeliveryAnomaly != null)
            {
                this.DeliveryAnomalyCode = this.Shipment.DeliveryAnomaly.Code;
                this.DeliveryAnomalylabel = this.Shipment.DeliveryAnomaly.Label;
                this.DeliveryAnomalyComment = this.Shipment.DeliveryAnomaly.Comment;
            }
        }

        private void SetReferences()
        {
            this.Reference1 = this.Shipment.Reference1;
            this.Reference2 = this.Shipment.Reference2;
            this.Reference3 = this.Shipment.Reference3;

            this.LibelleReference1 = this.Shipment.Reference1Label;
            this.LibelleReference2 = this.Shipment.Reference2Label;

            this.LibelleReference3 = this.Shipment.Reference3Label;
        }

        private void SetInitialTransport()
        {
            // The fragmented flag and the step index are both read directly from the shipment at
            // build time and are not recomputed later.
            this.IsFragmented = this.Shipment.IsFragmented();
            this.IndexEtape = this.Shipment.Index;
        }

        private void SetComments(WorkflowContext workflowContext)
        {
            // CommentsAll comes from the shared comment helper and is filled independently of the
            // indexed Comments list built below.
            this.CommentsAll = this.Shipment.GetAllComments(workflowContext);
            this.Comments = new List<string>();

            // Builds at most 8 "label : value" lines, one per slot index. Slots beyond the
            // shipment's own array length are never read, even if an address has more.
            if (!this.Shipment.CustomCommentFields.IsCollectionNullOrEmpty())
            {
                // For each index, the checks run in a fixed order: the shipment field first, then
                // the pickup address, then the delivery address. The first check that matches adds
                // a line, and the continue statements stop the later checks, so an index never
                // yields more than one line.
                for (var i = 0; i < 8 && i < this.Shipment.CustomCommentFields.Length; i++)
                {
                    if (this.Shipment.CustomCommentFields[i].HasValue())
                    {
                        // Formatting uses the invariant culture so the output does not depend on
                        // the server locale. The trim removes the trailing space left by "{0} :
                        // {1}" when the value is empty.
                        this.Comments.Add(string.Format(
                                CultureInfo.InvariantCulture,
                                "{0} : {1}",
                                this.Shipment.CustomCommentFields.GetCustomCommentLabel(i, workflowContext),
                                this.Shipment.CustomCommentFields.GetCustomCommentValue(i))
                            .SafeTrim()
                        );
                        continue;
                    }

                    if (this.Shipment.FromAddress != null && this.Shipment.FromAddress.CustomCommentFields != null &&
                        this.Shipment.FromAddress.CustomCommentFields[i].HasValue())
                    {
                        this.Comments.Add(string.Format(
                            CultureInfo.InvariantCulture,
                            "{0} : {1}",
                            this.Shipment.FromAddress.CustomCommentFields.GetCustomCommentLabel(i, workflowContext),
                            this.Shipment.FromAddress.CustomCommentFields.GetCustomCommentValue(i)).SafeTrim());
                        continue;
                    }

                    if (this.Shipment.ToAddress != null && this.Shipment.ToAddress.CustomCommentFields != null &&
                        this.Shipment.ToAddress.CustomCommentFields[i].HasValue())
                    {
                        this.Comments.Add(string.Format(
                            CultureInfo.InvariantCulture,
                            "{0} : {1}",
                            this.Shipment.ToAddress.CustomCommentFields.GetCustomCommentLabel(i, workflowContext),
                            this.Shipment.ToAddress.CustomCommentFields.GetCustomCommentValue(i)).SafeTrim());
                    }
                }
            }
        }

        private void SetDriver()
        {
            this.CodeChauffeur = this.Shipment.DriverCode;
            this.LibelleChauffeur = this.Shipment.DriverName;
            this.SubcontractorTrackingUrl = this.Shipment.SubContractorTrakingUrl;
        }

        private void SetService()
        {
            this.CodeDevise = this.Shipment.CurrencyCode;
            this.PrixHt = this.Shipment.Price;
            this.PrixTtc = this.Shipment.PriceWithTaxes;
            this.CodePrestation = this.Shipment.ServiceCode;
            this.LibellePrestation = this.Shipment.ServiceLabel;

            // The duration is set only when at least one part is positive. Otherwise Duree stays
            // null. The minutes are not padded; for example, 2 hours and 5 minutes gives "2h5m",
            // and 0 hours and 45 minutes gives "0h45m".
            if (this.Shipment.HourDurationPart > 0 || this.Shipment.MinuteDurationPart > 0)
            {
                this.Duree = string.Format(CultureInfo.InvariantCulture, "{0}h{1}m", this.Shipment.HourDurationPart,
                    this.Shipment.MinuteDurationPart);
            }
        }

        private void SetCustomerAndOrderer()
        {
            this.CodeClient = this.Shipment.ClientCode;
            this.LibelleClient = this.Shipment.ClientDescription;
            this.DonneurOrdre = this.Shipment.OrdererName;
            this.CodeDonneurOrdre = this.Shipment.OrdererCode;
        }

        private void SetDevis()
        {
            // The quote id, the quote flag and the approval flag are copied separately. Nothing
            // here checks that they agree with each other.
            this.IdDevis = this.Shipment.QuoteId;
            this.IsDevis = this.Shipment.IsQuote();
            this.IsDevisSousApprobation = this.Shipment.IsQuoteUnderApproval;
        }

        private void SetPackages(WorkflowContext parameters)
        {
            // Each package and each per-unit total is wrapped in its own view model with the same
            // context. The two lists are converted separately and keep the source order.
            this.Packages = this.Shipment.Packages
                .ConvertAll(item => new PackageWebViewModel(item, parameters));

            this.TotalUnitValues = this.Shipment.TotalSizeByUnit
                .ConvertAll(item => new PackageUnitSizesViewModel(item, parameters));
        }

        /// <summary>
        /// Retourne l'identifiant système sous forme de chaine de caractères
        /// </summary>
        /// <returns>Identifiant système de l'ordre de transport</returns>
        public override string ToString()
        {
            // The invariant culture keeps the id free of group separators whatever the current
            // culture.
            return this.IdOm.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Convertit un <see cref="ShipmentViewModel"/> en une autre <see cref="ShipmentViewModel"/>
        /// </summary>
        /// <param name="toConvert">Objet à convertir</param>
        /// <returns>Objet converti</returns>
        public ShipmentViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            // The argument is cast directly, so anything that is not a Shipment throws
            // InvalidCastException, and a null argument throws ArgumentNullException from the
            // constructor.
            return new ShipmentViewModel((Shipment)toConvert, workflowContext);
        }
        /// <summary>
        /// Obtient ou définit le code chauffeur
        /// </summary>
        public string CodeChauffeur
        {
            get
            {
                return this.codeChauffeur;
            }

            set
            {
                this.codeChauffeur = value;
            }
        }

        /// <summary>
        /// Obtient ou définit le libellé du chauffeur
        /// </summary>
        public string LibelleChauffeur
        {
            get
            {
                return this.libelleChauffeur;
            }

            set
            {
                this.libelleChauffeur = value;
            }
        }
        /// <summary>
        /// Obtient ou définit le code du client
        /// </summary>
        public string CodeClient
        {
            get
            {
                return this.codeClient;
            }

            set
            {
                this.codeClient = value;
            }
        }

        /// <summary>
        /// Obtient ou définit le libellé du client
        /// </summary>
        public string LibelleClient
        {
            get
            {
                return this.libelleClient;
            }

            set
            {
                this.libelleClient = value;
            }
        }

                /// <summary>
        /// Obtient ou définit le code de l'état de l'ordre
        /// </summary>
        public string CodeEtatOrdre
        {
            get
            {
                return this.codeEtatOrdre;
            }

            set
            {
                this.codeEtatOrdre = value;
            }
        }

        /// <summary>
        /// Obtient ou définit le code du sous-état
        /// </summary>
        public string CodeSousEtat
        {
            get
            {
                return this.codeSousEtat;
            }

            set
            {
                this.codeSousEtat = value;
            }
        }

        /// <summary>
        /// Obtient ou définit le code de l'agence
        /// </summary>
        public string CodeAgence
        {
            get
            {
                return this.codeAgence;
            }

            set
            {
                this.codeAgence = value;
            }
        }

        /// <summary>
        /// Obtient ou définit le code de la prestation
        /// </summary>
        public string CodePrestation
        {
            get
            {
                return this.codePrestation;
            }

            set
            {
                this.codePrestation = value;
            }
        }

        /// <summary>
        /// Obtient ou définit le libellé de la prestation
        /// </summary>
        public string LibellePrestation
        {
            get
            {
                return this.libellePrestation;
            }

            set
            {
                this.libellePrestation = value;
            }
        }

        /// <summary>
        /// Obtient ou définit la reference 1
        /// </summary>
        public string Reference1
        {
            get
            {
                return this.reference1;
            }

            set
            {
                this.reference1 = value;
            }
        }

        /// <summary>
        /// Obtient ou définit la reference 2
        /// </summary>
        public string Reference2
        {
            get
            {
                return this.reference2;
            }

            set
            {
                this.reference2 = value;
            }
        }

        /// <summary>
        /// Obtient ou définit la reference 3
        /// </summary>
        public string Reference3
        {
            get
            {
                return this.reference3;
            }

            set
            {
                this.reference3 = value;
            }
        }

        /// <summary>
        /// Obtient ou définit le libellé de la reference 1
        /// </summary>
        public string LibelleReference1
        {
            get
            {
                return this.libelleReference1;
            }

            set
            {
                this.libelleReference1 = value;
            }
        }

        /// <summary>
        /// Obtient ou définit le Libellé de la reference 2
        /// </summary>
        public string LibelleReference2
        {
            get
            {
                return this.libelleReference2;
            }

            set
            {
                this.libelleReference2 = value;
            }
        }

        /// <summary>
        /// Obtient ou définit le Libellé de la reference 3
        /// </summary>
        public string LibelleReference3
        {
            get
            {
                return this.libelleReference3;
            }

            set
            {
                this.libelleReference3 = value;
            }
        }

        /// <summary>
        /// Obtient ou définit le recepisse
        /// </summary>
        public string Recepisse
        {
            get
            {
                return this.recepisse;
            }

            set
            {
                this.recepisse = value;
            }
        }

        /// <summary>
        /// Obtient ou définit l'identifiant système de l'ordre de mission
        /// </summary>
        public int IdOm
        {
            get
            {
                return this.idOm;
            }

            set
            {
                this.idOm = value;
            }
        }

        /// <summary>
        /// Obtient ou définit l'étape à laquelle se trouve l'ordre de mission
        /// </summary>
        public int IndexEtape
        {
            get
            {
                return this.indexEtape;
            }

            set
            {
                this.indexEtape = value;
            }
        }

        /// <summary>
        /// Obtient ou définit l'identifiant de l'affrétement de l'ordre de mission
        /// </summary>
        public int IdOt
        {
            get
            {
                return this.idOt;
            }

            set
            {
                this.idOt = value;
            }
        }

        /// <summary>
        /// Obtient ou définit l'identifiant du devis
        /// </summary>
        public FlowNumeric IdDevis
        {
            get
            {
                return this.idDevis;
            }

            set
            {
                this.idDevis = value;
            }
        }

        /// <summary>
        /// Obtient si l'ordre de mission fait un retour
        /// </summary>
        public bool AvecRetour
        {
            get
            {
                return this.avecRetour;
            }

            set
            {
                this.avecRetour = value;
            }
        }

        /// <summary>
        /// These are the indexed custom comments as "label : value" lines, capped at 8. The list is
        /// never null after construction.
        /// </summary>
        public List<string> Comments
        {
            get
            {
                return this.comments;
            }

            set
            {
                this.comments = value;
            }
        }

        /// <summary>
        /// These are comments gathered through the shared comment view models.
        /// </summary>
        public List<MutualizedCommentViewModel> CommentsAll
        {
            get
            {
                return this.commentsAll;
            }

            set
            {
                this.commentsAll = value;
            }
        }

        /// <summary>
        /// This is the orderer code, paired with DonneurOrdre.
        /// </summary>
        public string CodeDonneurOrdre
        {
            get
            {
                return this.codeDonneurOrdre;
            }

            set
            {
                this.codeDonneurOrdre = value;
            }
        }

        /// <summary>
        /// This is the orderer name, paired with CodeDonneurOrdre.
        /// </summary>
        public string DonneurOrdre
        {
            get
            {
                return this.donneurOrdre;
            }

            set
            {
                this.donneurOrdre = value;
            }
        }

        /// <summary>
        /// Obtient ou définit le numéro de LTA
        /// </summary>
        public string AirWaybillNumber
        {
            get
            {
                return this.airWaybillNumber;
            }

            set
            {
                this.airWaybillNumber = value;
            }
        }

        /// <summary>
        /// Obtient si l'ordre de mission  est traçable
        /// </summary>
        public bool IsTracked
        {
            get
            {
                return this.isTracked;
            }

            set
            {
                this.isTracked = value;
            }
        }

        /// <summary>
        /// Obtient ou définit le fractionnement pour l'ordre de mission
        /// </summary>
        public bool IsFragmented
        {
            get
            {
                return this.isFragmented;
            }

            set
            {
                this.isFragmented = value;
            }
        }

        /// <summary>
        /// This holds one view model per shipment package, in source order.
        /// </summary>
        public List<PackageWebViewModel> Packages
        {
            get
            {
                return this.packages;
            }

            set
            {
                this.packages = value;
            }
        }

        /// <summary>
        /// Obtient ou définit le tableau de valeurs total mise à jour
        /// </summary>
        public List<PackageUnitSizesViewModel> TotalUnitValues
        {
            get
            {
                return this.totalUnitValues;
            }

            set
            {
                this.totalUnitValues = value;
            }
        }

        /// <summary>
        /// Obtient ou définit le code de l'anomalie d'enlèvement
        /// </summary>
        public string PickupAnomalyCode
        {
            get
            {
                return this.pickupAnomalyCode;
            }

            set
            {
                this.pickupAnomalyCode = value;
            }
        }

        /// <summary>
        /// Obtient ou définit le code de l'anomalie de livraison
        /// </summary>
        public string DeliveryAnomalyCode
        {
            get
            {
                return this.deliveryAnomalyCode;
            }

            set
            {
                this.deliveryAnomalyCode = value;
            }
        }

        /// <summary>
        /// Obtient ou définit le libellé de l'anomalie d'enlèvement
        /// </summary>
        public string PickupAnomalyLabel
        {
            get
            {
                return this.pickupAnomalyLabel;
            }

            set
            {
                this.pickupAnomalyLabel = value;
            }
        }
        /// <summary>
        /// Obtient ou définit le libellé de l'anomalie de livraison
        /// </summary>
        public string DeliveryAnomalylabel
        {
            get
            {
                return this.deliveryAnomalylabel;
            }

            set
            {
                this.deliveryAnomalylabel = value;
            }
        }

        /// <summary>
        /// Obtient ou définit description de l'anomalie d'enlèvement
        /// </summary>
        public string PickupAnomalyComment
        {
            get
            {
                return this.pickupAnomalyComment;
            }

            set
            {
                this.pickupAnomalyComment = value;
            }
        }

        /// <summary>
        /// Obtient ou définit description de l'anomalie de livraison
        /// </summary>
        public string DeliveryAnomalyComment
        {
            get
            {
                return this.deliveryAnomalyComment;
            }

            set
            {
                this.deliveryAnomalyComment = value;
            }
        }

        /// <summary>
        /// Obtient ou définit le montant en contrerembours
        /// </summary>
        public FlowNumeric CashOnDeliveryAmount
        {
            get
            {
                return this.cashOnDeliveryAmount;
            }

            set
            {
                this.cashOnDeliveryAmount = value;
            }
        }

        /// <summary>
        /// Obtient ou définit les informations concernant l'OM
        /// </summary>
        public string Notes
        {
            get
            {
                return this.notes;
            }

            set
            {
                this.notes = value;
            }
        }

        /// <summary>
        /// Obtient ou définit le label de la situation
        /// </summary>
        public string StatusFriendlyLabel
        {
            get
            {
                return this.statusFriendlyLabel;
            }

            set
            {
                this.statusFriendlyLabel = value;
            }
        }

        /// <summary>
        /// Obtient ou définit le prix hors taxes
        /// </summary>
        public FlowNumeric PrixHt
        {
            get
            {
                return this.prixHt;
            }

            set
            {
                this.prixHt = value;
            }
        }

        /// <summary>
        /// Obtient ou définit le prix toutes taxes comprises
        /// </summary>
        public FlowNumeric PrixTtc
        {
            get
            {
                return this.prixTtc;
            }
            set
            {
                this.prixTtc = value;
            }
        }

        /// <summary>
        /// This is the currency code for PrixHt and PrixTtc, copied as is.
        /// </summary>
        public string CodeDevise
        {
            get
            {
                return this.codeDevise;
            }
            set
            {
                this.codeDevise = value;
            }
        }

        /// <summary>
        /// This is the duration as "{hours}h{minutes}m", or null when both parts are zero.
        /// </summary>
        public string Duree
        {
            get
            {
                return this.duree;
            }
            set
            {
                this.duree = value;
            }
        }

        /// <summary>
        /// This is the event history, newest first. It is never null after construction.
        /// </summary>
        public List<ShipmentHistoryViewModel> Historique
        {
            get
            {
                return this.historique;
            }
            set
            {
                this.historique = value;
            }
        }

        /// <summary>
        /// This is the quote flag, computed once from the shipment at build time.
        /// </summary>
        public FlowBoolean IsDevis
        {
            get
            {
                return this.isDevis;
            }
            set
            {
                this.isDevis = value;
            }
        }

        /// <summary>
        /// This is the subcontractor tracking link, copied from the shipment without any check.
        /// </summary>
        public string SubcontractorTrackingUrl
        {
            get
            {
                return this.subcontractorTrackingUrl;
            }
            set
            {
                this.subcontractorTrackingUrl = value;
            }
        }

        /// <summary>
        /// This is the quote-under-approval flag, copied from the shipment.
        /// </summary>
        public FlowBoolean IsDevisSousApprobation
        {
            get
            {
                return this.isDevisSousApprobation;
            }
            set
            {
                this.isDevisSousApprobation = value;
            }
        }

        /// <summary>
		/// Obtient la date et l'heure réalisée de l'enlèvement de l'OM
		/// </summary>
		[JsonIgnore, XmlIgnore]
		internal string DateHeureEnlevementRealiseeFormatee
        {
            // This property is excluded from JSON and XML output. It forwards to the pickup point,
            // which the constructor always sets.
            get
            {
                return this.PickupPoint.CompletionFormattedDate;
            }
        }

        /// <summary>
		/// Obtient la date et l'heure réalisée de la livraison de l'OM
		/// </summary>
		[JsonIgnore, XmlIgnore]
        internal string DateHeureLivraisonRealiseeFormatee
        {
            // This property is excluded from JSON and XML output. It forwards to the delivery
            // point's completion date.
            get
            {
                return this.DeliveryPoint.CompletionFormattedDate;
            }
        }

        /// <summary>
        /// This is the pickup point, built from the origin address and pickup schedules.
        /// </summary>
        public ShipmentPointViewModel PickupPoint
        {
            get
            {
                return this.pickupPoint;
            }
            set
            {
                this.pickupPoint = value;
            }
        }

        /// <summary>
        /// This is the delivery point, built from the destination address and delivery schedules.
        /// </summary>
        public ShipmentPointViewModel DeliveryPoint
        {
            get
            {
                return this.deliveryPoint;
            }
            set
            {
                this.deliveryPoint = value;
            }
        }

        /// <summary>
        /// Obtient l'objet transport par defaut
        /// </summary>
        internal Shipment Shipment
        {
            get
            {
                return this.shipment;
            }

            // The setter is private so the source shipment is fixed once the constructor has run.
            // Other members stay publicly settable for serialization.
            private set
            {
                this.shipment = value;
            }
        }

        #endregion
    }
}
