/*
 * Builds a flat, serializable view of one dispatch mission for display and workflow evaluation.
 * The internal constructor and Update both go through SetMission, which copies scalar fields and
 * then runs a fixed chain of Set* helpers that all read this.Mission, so Mission must be assigned
 * first. Heavier data such as points, packages, history, EDI parameters and linked transports is
 * exposed through internal properties that build child view models on first read from
 * GetMissionDto, store them in private fields and tag them through SetViewModelFlags or
 * SetViewModelsFlags. Update clears those fields before re-running SetMission, so the next read
 * rebuilds them from the refreshed mission.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using TorreRix.Engine.ViewModels.DispatchMobileWeb;
using TorreRix.Engine.ViewModels.Mutualized;
using TorreRix.Engine.ViewModels.DispatchMobile;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    using API.DispatchMobile;
    using Core;
    using Core.ExtensionMethods;
    using Core.Interfaces;
    using ExtensionMethods;
    using Newtonsoft.Json;
    using Tools;

    /// <summary>
    /// Représente vue métier d'un transport issu du dispatch
    /// </summary>
    public sealed partial class OrderViewModel : ViewModelBase, IViewModelConverter<OrderViewModel>
    {
        #region Methods

        /// <summary>
        /// Parameterless constructor: nothing here assigns Mission or any copied field, so they
        /// keep their defaults until a serializer or caller sets the public properties.
        /// </summary>
        public OrderViewModel()
        {
        }

        /// <summary>
        /// Main construction path: a null mission is rejected with ArgumentNullException before
        /// anything is copied, the workflow context goes to the base class, and SetMission then
        /// fills every field.
        /// </summary>
        internal OrderViewModel(Mission mission, WorkflowContext workflowContext)
         : base(workflowContext)
        {
            if (mission == null)
                throw new ArgumentNullException(Resources.Resource.MissionNull);

            this.SetMission(mission, workflowContext);
        }

        /// <summary>
        /// Copies the mission into the view. Mission is assigned first because each Set* helper
        /// reads this.Mission rather than its parameter. Fields are only assigned, never cleared,
        /// so when Update calls this again with a mission lacking some data (no fragment parent, no
        /// colors, no completion date), the values from the previous mission stay in place.
        /// </summary>
        private void SetMission(Mission mission, WorkflowContext workflowContext)
        {
            this.Mission = mission;
            // The next action date comes from MissionHistoryQueries rather than from the points;
            // JplusProchaineAction and DateHeureProchaineActionFormatee are derived from this
            // stored value.
            this.DateHeureProchaineAction = MissionHistoryQueries.GetNextActionDate(mission, workflowContext);
            this.IdOm = mission.MissionNumber;
            this.IdOt = mission.InternalMissionID;
            this.UneLigneParQuantiteDeColis = mission.CreateOneLinePerPackageQuantity;

            this.Recepisse = mission.Receipt;
            this.AvecRetour = mission.SendBack;
            // The amount is cast to FlowNumeric so expression code can compute with it, while
            // CashOnDeliveryDetail below keeps a ready-made text version of the same amount.
            this.CashOnDeliveryAmount = (FlowNumeric)mission.CashOnDeliveryAmount;
            // The label falls back to the translated pay-on-delivery text when the mission label
            // is null or blank, and the currency falls back to a symbol constant when
            // BuyCurrencySymbol is null. Formatting with the invariant culture keeps any numeric
            // placeholder independent of the thread culture.
            this.CashOnDeliveryDetail = string.Format(CultureInfo.InvariantCulture, Constantes.SousEvenement_ReglementAContrerelbourser_2, mission.CashOnDeliveryLabel.IsNullOrWhiteSpace() ? EmbeddedLocalization.GetTranslation(Constantes.PaiementALaLivraison, workflowContext: workflowContext) : this.Mission.CashOnDeliveryLabel, this.Mission.CashOnDeliveryAmount, this.Mission.BuyCurrencySymbol ?? Constantes.UnSymboleMonetaireDemo);
            this.AirWaybillNumber = mission.AirWaybillNumber;
            this.IsTracked = mission.IsTracked();
            this.CodeAgence = mission.AgencyCode;
            this.LibelleAgence = mission.AgencyLabel;
            this.Notes = mission.Notes;
            // Only records whether a person in charge exists; the PersonInCharge view model itself
            // is built lazily by the PersonInCharge property.
            this.HasPersonInCharge = this.Mission.PersonInCharge != null;
            this.PickupAnomalyCode = mission.PickupAnomalyCode;
            this.DeliveryAnomalyCode = mission.DeliveryAnomalyCode;
            // Entry date fallback chain: the order date when set, otherwise the planned action
            // date of the pickup point when there is one, otherwise the current local time for
            // this workflow context.
            this.DateHeureSaisie = mission.OrderDate ?? (mission.PickedUpPoint != null ? mission.PickedUpPoint.PlannedActionDate : DateTimeTools.GetLocal(workflowContext));

            // The helpers below fill separate groups of fields. SetCustomParameters has to run
            // before any ParametresEdi* list is first read, because those getters test the
            // configuration codes it stores and cache an empty list when a code is blank.
            this.SetReferences();
            this.SetInitialTransport();
            this.SetRound(workflowContext);
            this.SetCustomerAndOrderer(workflowContext);
            this.SetStateAndHistory(workflowContext);
            this.SetService();
            this.SetPackages(workflowContext);
            this.SetAssignmentDetails(workflowContext);
            this.SetCustomParameters();
            this.SetPoints(workflowContext);
            this.SetComments(workflowContext);
        }

        /// <summary>
        /// Re-reads the mission through GetMissionDto. When a mission comes back, every lazy cache
        /// is reset to null and SetMission refreshes all copied fields; when it returns null, the
        /// old fields and caches are kept unchanged.
        /// </summary>
        protected internal override IWorkflowResponse Update(WorkflowContext workflowContext)
        {
            var missionAgain = this.GetMissionDto();
            if (missionAgain != null)
            {
                // Each field cleared here backs one lazy property. A new lazy property needs its
                // field reset in this block as well, otherwise it keeps returning data built from
                // the previous mission after an update.
                this.scheduledTransport = null;
                this.distributionMode = null;
                this.linehaul = null;
                this.pickupPoint = null;
                this.deliveryPoint = null;
                this.personInCharge = null;
                this.allCustomParameters = null;
                this.customCustomerParameters = null;
                this.customServiceParameters = null;
                this.customSubcontractorParameters = null;
                this.comments = null;
                this.historyLines = null;
                this.subservices = null;
                this.sizes = null;
                this.packages = null;
                this.driver = null;
                this.orderer = null;
                this.customer = null;
                this.SetMission(missionAgain, workflowContext);
            }

            // The base update runs whether or not the mission was reloaded.
            return base.Update(workflowContext);
        }

        /// <summary>
        /// Copies the three free reference values and their labels; the SiblingsByReference*
        /// properties compare these values across transports.
        /// </summary>
        private void SetReferences()
        {
            this.Reference1 = this.Mission.Reference1Value;
            this.Reference2 = this.Mission.Reference2Value;
            this.Reference3 = this.Mission.Reference3Value;
            this.LibelleReference1 = this.Mission.Reference1Label;
            this.LibelleReference2 = this.Mission.Reference2Label;
            this.LibelleReference3 = this.Mission.Reference3Label;
        }

        /// <summary>
        /// Fills the step flags of a fragmented transport. When the mission has a fragment parent,
        /// the parent's mission number and internal id are copied so a step can point back to the
        /// transport it was split from; otherwise both ids are left as they were.
        /// </summary>
        private void SetInitialTransport()
        {
            this.IsFragmented = this.Mission.IsAProperStep();
            this.IndexEtape = this.Mission.MissionIndex;
            this.IsFirstMissionStep = this.Mission.IsAFirstStep();
            this.IsLastMissionStep = this.Mission.IsALastStep();

            if (this.Mission.FragmentParent != null)
            {
                this.IdOmTransportInitial = this.Mission.FragmentParent.MissionNumber;
                this.IdOtTransportInitial = this.Mission.FragmentParent.InternalMissionID;
            }
        }

        /// <summary>
        /// Rebuilds the comment lines from the custom comment fields: a new list on each call, at
        /// most the first eight fields, only fields for which Extension.HasValue is true, each
        /// formatted with CommentFormat from the field label and raw text, then trimmed. Example:
        /// fields ["a", null, "b"] give two lines, for indices 0 and 2.
        /// </summary>
        private void SetComments(WorkflowContext workflowContext)
        {
            this.Comments = new List<string>();
            if (this.Mission.CustomCommentFields.IsCollectionNullOrEmpty())
                return;
            // The cap of eight lines up with Comment1 to Comment8, which read indices 0 to 7 of
            // the same fields.
            for (int i = 0; i < 8 && i < this.Mission.CustomCommentFields.Length; i++)
                if (Extension.HasValue(this.Mission.CustomCommentFields[i])) this.Comments.Add(string.Format(CultureInfo.InvariantCulture, Resources.Resource.CommentFormat, this.Mission.GetCommentLabel(i, workflowContext), this.Mission.GetRawComment(i)).SafeTrim());
        }

        /// <summary>
        /// Copies service codes, labels, colors and prices from the mission, then fills gaps from
        /// ServiceDetails when it is present.
        /// </summary>
        private void SetService()
        {
            // Colors are converted from ARGB values to HTML strings only when set, so a mission
            // without a color leaves the previous value of the property unchanged.
            if (this.Mission.ServiceBackgroundColor.HasValue)
            {
                var bgPresta = this.Mission.ServiceBackgroundColor;
                this.CouleurFondPrestation = bgPresta.HasValue ? bgPresta.Value.ArgbToHtml() : (string)null;
            }

            if (this.Mission.ServiceTextColor.HasValue)
                this.CouleurTextePrestation = this.Mission.ServiceTextColor.Value.ArgbToHtml();

            this.CodePrestation = this.Mission.ServiceCode;
            this.CodeTypePrestation = this.Mission.ServiceTypeCode;
            this.LibellePrestation = this.Mission.ServiceLabel;
            this.BuyingPrice = (FlowNumeric)this.Mission.BuyingPrice;
            // Buying amount text for display, with the euro sign used when the mission has no
            // currency symbol.
            this.BuyingPriceDetail = string.Format(CultureInfo.InvariantCulture, Resources.Resource.ServiceBuyingAmountWithCurrency, this.Mission.BuyingPrice, this.Mission.BuyCurrencySymbol ?? "€");

            // Without ServiceDetails, the type label, family label, family code and selling price
            // are not assigned at all.
            if (this.Mission.ServiceDetails == null)
                return;
            // Mission-level label and type code take priority; ServiceDetails only fills them when
            // they are blank. The type label, family label, family code and selling price are
            // taken from ServiceDetails whenever it exists.
            if (this.LibellePrestation.IsNullOrWhiteSpace())
                this.LibellePrestation = this.Mission.ServiceDetails.ServiceLabel;
            if (this.CodeTypePrestation.IsNullOrWhiteSpace())
                this.CodeTypePrestation = this.Mission.ServiceDetails.ServiceTypeCode;
            this.LibelleTypePrestation = this.Mission.ServiceDetails.ServiceTypeLabel;
            this.LibelleFamillePrestation = this.Mission.ServiceDetails.ServiceFamilyLabel;
            this.CodeFamillePrestation = this.Mission.ServiceDetails.ServiceFamilyCode;
            this.SellingPriceWithoutTaxes = (FlowNumeric)this.Mission.ServiceDetails.SellingPriceWithoutTaxes;
        }

        /// <summary>
        /// Mission the fields were copied from; only SetMission changes it. The lazy properties
        /// read GetMissionDto, but the two point views are built from this value.
        /// </summary>
        internal Mission Mission { get; private set; }

        /// <summary>
        /// Point of the step being worked: the delivery view when GetMissionDto returns a mission
        /// that is not at its pickup step, otherwise the pickup view, including when no mission is
        /// returned.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal PointViewModel PassageCourant
        {
            get
            {
                var missionAgain = this.GetMissionDto();
                if (missionAgain != null && !missionAgain.IsPickupStep())
                    return this.PassageLivraison;

                return this.PassageEnlevement;
            }
        }

        /// <summary>
        /// A missing mission counts as a pickup, so callers fall back to the pickup side, matching
        /// PassageCourant.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal bool IsPickup
        {
            get
            {
                var missionAgain = this.GetMissionDto();
                if (missionAgain == null)
                    return true;
                return missionAgain.IsPickupStep();
            }
        }

        /// <summary>
        /// Looks up the customer by code. When found, its label, family, agency and address are
        /// used; otherwise only the mission's customer label is copied. Ordering-party name and
        /// code are assigned only when non-blank, so a blank value never replaces an earlier one.
        /// </summary>
        private void SetCustomerAndOrderer(WorkflowContext workflowContext)
        {
            this.CodeClient = this.Mission.CustomerCode;
            // A blank customer code skips the lookup and goes straight to the mission label
            // branch.
            var customerDto = !this.CodeClient.IsNullOrWhiteSpace() ? this.CodeClient.GetCustomerById(workflowContext) : null;
            if (customerDto != null)
            {
                this.CodeFamilleClient = customerDto.FamilyCode;
                this.CodeAgenceClient = customerDto.AgencyCode;
                this.LibelleClient = customerDto.Label;
                this.AdresseClient = new AddressViewModel(customerDto.Address, workflowContext: workflowContext);
            }
            else
                this.LibelleClient = this.Mission.CustomerLabel;

            if (this.Mission.OrderingParty == null)
                return;
            if (!this.Mission.OrderingParty.Name.IsNullOrWhiteSpace())
                this.DonneurOrdre = this.Mission.OrderingParty.Name;
            if (!this.Mission.OrderingParty.Code.IsNullOrWhiteSpace())
                this.CodeDonneurOrdre = this.Mission.OrderingParty.Code;
        }

        /// <summary>
        /// Copies the state and substate codes, then, when the mission has history and a non-blank
        /// substate, describes the history line for that substate.
        /// </summary>
        private void SetStateAndHistory(WorkflowContext workflowContext)
        {
            this.ReadingDateUtc = this.Mission.TransportLastSeenByDriverUtcDate;
            this.CodeEtatOrdre = this.Mission.State;
            // All substate codes found for the mission, joined into one string by JoinValues.
            this.CodesSousEtats = MissionHistoryQueries.GetSubstateCodes(this.Mission).JoinValues();
            this.CodeSousEtat = this.Mission.Substate;
            if (this.Mission.HistoryLines.IsCollectionNullOrEmpty())
                return;
            if (!this.Mission.Substate.IsNullOrWhiteSpace())
            {
                var lastSubstateLine = this.Mission.HistoryLines.OrderByDescending(item => item.ActionLocalDate)
                    .SafeFirstOrDefault(item => item.SubstateCode == this.Mission.Substate) ?? this.Mission.HistoryLines.SafeFirstItem();
                this.CommentaireSousEtat = lastSubstateLine.Comment;
                this.DateSousEtat = lastSubstateLine.ActionLocalDate.ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo);
                // Elapsed seconds since that line's local action date, as computed by
                // DiffFromNowInSecond for this context; the value is stored once and does not
                // advance afterwards.
                this.DureeSousEtatEnSecondes = lastSubstateLine.ActionLocalDate.DiffFromNowInSecond(workflowContext);
            }
        }

        /// <summary>
        /// For each point that exists, stores the planned local date and its French-culture text,
        /// the optional completion date with its text, the address id and the point hash. The
        /// completion texts are assigned only when a completion date exists.
        /// </summary>
        private void SetPoints(WorkflowContext workflowContext)
        {
            if (this.Mission.PickedUpPoint != null)
            {
                this.DateHeureEnlevement = this.Mission.PickedUpPoint.GetPlannedLocalDate(workflowContext);
                this.DateHeureEnlevementFormatee = this.DateHeureEnlevement.ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo);

                this.DateHeureEnlevementRealisee = this.Mission.PickedUpPoint.CompletionDate;
                if (this.DateHeureEnlevementRealisee.HasValue)
                    this.DateHeureEnlevementRealiseeFormatee = this.DateHeureEnlevementRealisee.Value.ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo);

                this.IdAdresseEnlevement = this.Mission.PickedUpPoint.AddressId;
                this.HashCodeAdresseEnlevement = this.Mission.PickedUpPoint.BuildHashCode();
            }

            if (this.Mission.DeliveryPoint != null)
            {
                this.DateHeureLivraison = this.Mission.DeliveryPoint.GetPlannedLocalDate(workflowContext);
                this.DateHeureLivraisonFormatee = this.DateHeureLivraison.ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo);
                this.DateHeureLivraisonRealisee = this.Mission.DeliveryPoint.CompletionDate;
                if (this.DateHeureLivraisonRealisee.HasValue)
                    this.DateHeureLivraisonRealiseeFormatee = this.DateHeureLivraisonRealisee.Value.ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo);

                this.IdAdresseLivraison = this.Mission.DeliveryPoint.AddressId;
                this.HashCodeAdresseLivraison = this.Mission.DeliveryPoint.BuildHashCode();
            }
        }

        /// <summary>
        /// Computes package counters from the raw mission packages; a null or empty list returns
        /// before any counter is assigned.
        /// </summary>
        private void SetPackages(WorkflowContext workflowContext)
        {
            if (this.Mission.Packages.IsCollectionNullOrEmpty())
                return;
            this.TotalColis = this.Mission.Packages.SafeListCount();
            // A quantity nearly equal to zero counts as one package, and the total is truncated to
            // int. Example: quantities 0, 3 and 2.5 give 1 + 3 + 2.5 = 6.5, stored as 6.
            this.TotalQuantiteColis = (int)this.Mission.Packages.Sum(p => p.Quantity.NearlyEqual(0) ? 1 : p.Quantity);
            // Packages with an Id of zero or less count as unreferenced and the rest as
            // referenced, so these two counters add up to the package count; the blank versus
            // non-blank State split below works the same way.
            this.NombreColisNonReferences = this.Mission.Packages.Count(p => p.Id <= 0);
            this.NombreColisReferences = this.Mission.Packages.Count(p => p.Id > 0);
            this.NombreColisAvecEtatHistoriqueColis = this.Mission.Packages.Count(p => !p.State.IsNullOrWhiteSpace());
            this.NombreColisSansEtatHistoriqueColis = this.Mission.Packages.Count(p => p.State.IsNullOrWhiteSpace());
            // Packages still to handle are counted by CountHandledPackages with this workflow
            // context.
            this.NombreColisAEnlever = this.Mission.Packages.CountHandledPackages(workflowContext);
        }

        /// <summary>
        /// Stores the three EDI configuration codes; each ParametresEdi* list stays empty unless
        /// its code is non-blank.
        /// </summary>
        private void SetCustomParameters()
        {
            this.CodeConfigurationEdiClient = this.Mission.CustomerParameterConfigCode;
            this.CodeConfigurationEdiPrestation = this.Mission.ServiceParameterConfigCode;
            this.CodeConfigurationEdiSousTraitant = this.Mission.SubcontractorCodeConfigEdi;
        }

        /// <summary>
        /// Minutes late for a point, as a non-negative int. With an 'After' condition and an end
        /// date the delay runs to the window end; with 'At' or the default condition it runs to
        /// expectedDate; any other condition leaves a zero delay and returns 0. A delay under one
        /// minute is negated and truncated. Example: expected 10:00, now 10:30 gives -30, returned
        /// as 30; +5 or -0.5 minutes return 0.
        /// </summary>
        private int ComputeTheoreticalDelay(Point point, DateTime expectedDate, WorkflowContext workflowContext)
        {
            var delay = default(TimeSpan);
            if (point.PlannedActionDateCondition == RelDate.After && point.PlannedEndActionDate.HasValue)
                delay = point.PlannedEndActionDate.Value - DateTimeTools.GetLocal(workflowContext);
            else if (point.PlannedActionDateCondition == RelDate.At || point.PlannedActionDateCondition == default(RelDate))
                delay = expectedDate - DateTimeTools.GetLocal(this.CreateWorkflowContext());

            if (delay.TotalMinutes < 1d)
                return (int)(-delay.TotalMinutes);
            return 0;
        }

        /// <summary>
        /// Loads every transport, limited to the current context when useContext is true. A failed
        /// response is logged as an error and replaced by an empty list, and a null payload also
        /// becomes an empty list, so callers get a list in every case.
        /// </summary>
        private static List<OrderViewModel> GetAllTransports(bool useContext, WorkflowContext workflowContext)
        {
            var response = OrderStateLabels.LoadTransports(useContext, workflowContext);
            if (!response.Succeeded)
            {
                response.LogAsError(workflowContext);
                return new List<OrderViewModel>();
            }

            return response.Data ?? new List<OrderViewModel>();
        }

        /// <summary>
        /// Returns the other transports accepted by link: RemoveAll drops, in place, every
        /// transport with this IdOt and then every transport the predicate rejects, and the
        /// survivors are flagged with this order as parent.
        /// </summary>
        private List<OrderViewModel> GetLinkedTransports(bool useContext, Predicate<OrderViewModel> link, WorkflowContext workflowContext)
        {
            var transports = GetAllTransports(useContext, workflowContext);
            // Removing this transport first matters because it always satisfies its own predicate
            // and would otherwise be listed as its own sibling.
            transports.RemoveAll(m => m.IdOt == this.IdOt);
            transports.RemoveAll(m => !link(m));
            SetViewModelsFlags(workflowContext, transports, this);
            return transports;
        }

        /// <summary>
        /// The argument must be a Mission: any other type makes the cast throw
        /// InvalidCastException, and null reaches the constructor, which throws
        /// ArgumentNullException.
        /// </summary>
        public OrderViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            return new OrderViewModel((Mission)toConvert, workflowContext);
        }

        /// <summary>
        /// Shows the mission number, formatted with the invariant culture.
        /// </summary>
        public override string ToString()
        {
            return this.IdOm.ToString(CultureInfo.InvariantCulture);
        }

        #endregion

        #region Reference / Etat depot / Etat cloture

        /// <summary>
        /// Hash of the pickup point from BuildHashCode, set by SetPoints alongside
        /// IdAdresseEnlevement.
        /// </summary>
        public string HashCodeAdresseEnlevement { get; set; }

        public string HashCodeAdresseLivraison { get; set; }

        public int IdAdresseEnlevement { get; set; }

        public int IdAdresseLivraison { get; set; }

        /// <summary>
        /// State and substate codes copied from the mission by SetStateAndHistory.
        /// </summary>
        public string CodeEtatOrdre { get; set; }

        public string CodeSousEtat { get; set; }

        public string CommentaireSousEtat { get; set; }

        /// <summary>
        /// Start date of the current substate, stored as French-culture text rather than as a
        /// DateTime.
        /// </summary>
        public string DateSousEtat { get; set; }

        /// <summary>
        /// Age of the current substate in seconds when SetMission ran; it is not recalculated on
        /// read.
        /// </summary>
        public int DureeSousEtatEnSecondes { get; set; }

        /// <summary>
        /// All substate codes joined into one string, whereas CodeSousEtat holds only the current
        /// code.
        /// </summary>
        public string CodesSousEtats { get; set; }

        #endregion

        #region Client

        /// <summary>
        /// Cached customer view; it stays null when the lookup fails, so the next read tries again.
        /// </summary>
        private CustomerViewModel customer;

        /// <summary>
        /// Builds the customer view from CodeClient with a fresh workflow context, repeating the
        /// lookup done in SetCustomerAndOrderer. Returns null without caching when the code is
        /// blank or no customer is found.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public CustomerViewModel Client
        {
            get
            {
                if (this.customer != null)
                    return this.customer;

                var workflowContext = this.CreateWorkflowContext();
                var customerDto = !this.CodeClient.IsNullOrWhiteSpace() ? this.CodeClient.GetCustomerById(workflowContext) : null;
                if (customerDto == null)
                    return null;

                this.customer = new CustomerViewModel(this.CodeClient, customerDto, workflowContext: workflowContext);
                SetViewModelFlags(workflowContext, this.customer, this);
                return this.customer;
            }
        }

        /// <summary>
        /// Obtient le code client ou null.
        /// </summary>
        public string CodeClient { get; set; }

        public string LibelleClient { get; set; }

        public string CodeAgenceClient { get; set; }

        public string CodeFamilleClient { get; set; }

        /// <summary>
        /// Assigned only when the customer lookup succeeds; otherwise it keeps its earlier value.
        /// </summary>
        public AddressViewModel AdresseClient { get; set; }

        #endregion

        public string CodeAgence { get; set; }

        public string LibelleAgence { get; set; }

        public string CodePrestation { get; set; }

        public string LibellePrestation { get; set; }

        public string CodeTypePrestation { get; set; }

        public string LibelleTypePrestation { get; set; }

        public string CodeFamillePrestation { get; set; }

        public string LibelleFamillePrestation { get; set; }

        /// <summary>
        /// Buying price as FlowNumeric; BuyingPriceDetail holds its formatted text with currency.
        /// </summary>
        public FlowNumeric BuyingPrice { get; set; }

        public FlowNumeric SellingPriceWithoutTaxes { get; set; }

        /// <summary>
        /// VAT rate of the first sub-service only; null when there is no mission, no ServiceDetails
        /// or no sub-services. Read from the mission on every access.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal FlowNumeric SellingVatRate
        {
            get
            {
                var missionDto = this.GetMissionDto();
                if (missionDto == null || missionDto.ServiceDetails == null || missionDto.ServiceDetails.SubServices.IsCollectionNullOrEmpty())
                    return null;
                return (FlowNumeric)missionDto.ServiceDetails.SubServices[0].SellingVatRate;
            }
        }

        /// <summary>
        /// Selling price plus price times rate. Example: 100 with a rate of 0.2 gives 100 + 100 ×
        /// 0.2 = 120.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal FlowNumeric SellingPriceWithTaxes
        {
            get
            {
                var priceWithoutTaxes = this.SellingPriceWithoutTaxes;
                return priceWithoutTaxes + priceWithoutTaxes * this.SellingVatRate;
            }
        }

        public string BuyingPriceDetail { get; set; }

        public string Reference1 { get; set; }

        public string Reference2 { get; set; }

        public string Reference3 { get; set; }

        public string LibelleReference1 { get; set; }

        public string LibelleReference2 { get; set; }

        public string LibelleReference3 { get; set; }

        /// <summary>
        /// Receipt number; the SiblingsByReceipt properties group transports on this value.
        /// </summary>
        public string Recepisse { get; set; }

        /// <summary>
        /// Signature of the current step: the delivery point's for a non-pickup step, otherwise the
        /// pickup point's; null when no mission is returned.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal string EmargeEtape
        {
            get
            {
                var missionDto = this.GetMissionDto();
                if (missionDto == null)
                    return null;
                if (!missionDto.IsPickupStep())
                    return missionDto.DeliveryPoint.Signature;
                return missionDto.PickedUpPoint.Signature;
            }
        }

        /// <summary>
        /// Mission number, also the text returned by ToString.
        /// </summary>
        public int IdOm { get; set; }

        /// <summary>
        /// Mission number of the fragment parent, assigned only for a step that has one.
        /// </summary>
        public int IdOmTransportInitial { get; set; }

        public int IdTournee { get; set; }

        /// <summary>
        /// True when the current point's Index differs from 100000; false when GetMissionDto
        /// returns no mission.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal bool IsOrdered
        {
            get
            {
                var missionDto = this.GetMissionDto();
                if (missionDto == null)
                    return false;
                return MissionHistoryQueries.GetCurrentPoint(missionDto).Index != 100000;
            }
        }

        public int IndexOrdonnancement { get; set; }

        public int IndexOrdonnancementLivraison { get; set; }

        public int IndexOrdonnancementEnlevement { get; set; }

        public int PositionMissionOrdonnancee { get; set; }

        public int PositionMissionOrdonnanceeLivraison { get; set; }

        public int PositionMissionOrdonnanceeEnlevement { get; set; }

        public int IdOtPrecedenteMissionOrdonnancee { get; set; }

        public int IdOtProchaineMissionOrdonnancee { get; set; }

        public int IndexEtape { get; set; }

        public string LibelleTournee { get; set; }

        /// <summary>
        /// Internal mission id; GetLinkedTransports uses it to keep a transport out of its own
        /// sibling lists.
        /// </summary>
        public int IdOt { get; set; }

        public int IdOtTransportInitial { get; set; }

        /// <summary>
        /// Sum of package quantities with a zero quantity counted as one, as computed in
        /// SetPackages.
        /// </summary>
        public int TotalQuantiteColis { get; set; }

        public int TotalColis { get; set; }

        public int NombreColisReferences { get; set; }

        public int NombreColisNonReferences { get; set; }

        public int NombreColisAvecEtatHistoriqueColis { get; set; }

        public int NombreColisSansEtatHistoriqueColis { get; set; }

        public int NombreColisAEnlever { get; set; }

        /// <summary>
        /// Next action date from MissionHistoryQueries; RetardEnMinutes recomputes it instead of
        /// reading this field.
        /// </summary>
        public DateTime DateHeureProchaineAction { get; set; }

        /// <summary>
        /// French-culture text of the next action date, rebuilt on every read.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal string DateHeureProchaineActionFormatee
        {
            get { return this.DateHeureProchaineAction.ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo); }
        }

        public DateTime DateHeureSaisie { get; set; }

        [XmlIgnore, JsonIgnore]
        internal string DateHeureSaisieFormatee
        {
            get { return this.DateHeureSaisie.ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo); }
        }

        /// <summary>
        /// Cache behind EDI; created empty on first read and reset by Update.
        /// </summary>
        private FlowDictionary<string, string> allCustomParameters;

        /// <summary>
        /// Reads the three EDI parameter lists only so their lazy getters run, passing
        /// configuration codes and raw parameters to SetCustomParametersHelper, and then returns
        /// the cached dictionary.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal FlowDictionary<string, string> EDI
        {
            get
            {
                if (this.allCustomParameters == null)
                    this.allCustomParameters = new FlowDictionary<string, string>();
                Extension.DoNothing(this.ParametresEdiClient);
                Extension.DoNothing(this.ParametresEdiPrestation);
                Extension.DoNothing(this.ParametresEdiSousTraitant);
                return this.allCustomParameters;
            }
        }

        /// <summary>
        /// Cache behind Encombrement; an empty list is cached when there is nothing to convert, so
        /// the mission is not read again until Update.
        /// </summary>
        private List<SizeViewModel> sizes;

        /// <summary>
        /// Size lines converted to SizeViewModel on first read and flagged with this order as
        /// parent.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal List<SizeViewModel> Encombrement
        {
            get
            {
                if (this.sizes == null)
                {
                    var missionDto = this.GetMissionDto();
                    if (missionDto == null || missionDto.Sizes.IsCollectionNullOrEmpty())
                        this.sizes = new List<SizeViewModel>();
                    else
                    {
                        this.sizes = missionDto.Sizes.SafeConvertAll(item => new SizeViewModel(item));
                        SetViewModelsFlags(this.CreateWorkflowContext(), this.sizes, this);
                    }
                }

                return this.sizes;
            }
        }

        /// <summary>
        /// Cache behind SousPrestations, filled once and reset by Update.
        /// </summary>
        private List<SubServiceViewModel> subservices;

        /// <summary>
        /// Sub-service views from ServiceDetails; an empty list is cached when the mission, its
        /// details or its sub-services are missing.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal List<SubServiceViewModel> SousPrestations
        {
            get
            {
                if (this.subservices == null)
                {
                    var missionDto = this.GetMissionDto();
                    if (missionDto == null || missionDto.ServiceDetails == null || missionDto.ServiceDetails.SubServices.IsCollectionNullOrEmpty())
                        this.subservices = new List<SubServiceViewModel>();
                    else
                    {
                        this.subservices = missionDto.ServiceDetails.SubServices.SafeConvertAll(item => new SubServiceViewModel(item));
                        SetViewModelsFlags(this.CreateWorkflowContext(), this.subservices, this);
                    }
                }

                return this.subservices;
            }
        }

        private List<OrderHistoryViewModel> historyLines;

        /// <summary>
        /// History views sorted newest first by local action date, each built with the mission and
        /// one shared workflow context; an empty list is cached when there is no history.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal List<OrderHistoryViewModel> Historique
        {
            get
            {
                if (this.historyLines == null)
                {
                    var missionDto = this.GetMissionDto();
                    if (missionDto == null || missionDto.HistoryLines.IsCollectionNullOrEmpty())
                        this.historyLines = new List<OrderHistoryViewModel>();
                    else
                    {
                        var workflowContext = this.CreateWorkflowContext();
                        this.historyLines = missionDto.HistoryLines.OrderByDescending(item => item.ActionLocalDate)
                            .SafeConvertAll(item => new OrderHistoryViewModel(missionDto, item, workflowContext));
                        SetViewModelsFlags(workflowContext, this.historyLines, this);
                    }
                }

                return this.historyLines;
            }
        }

        /// <summary>
        /// Raw text of the first custom comment field; Comment2 to Comment8 read indices 1 to 7 the
        /// same way, from GetMissionDto on every access.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal string Comment1
        {
            get { return this.GetMissionDto().GetRawComment(0); }
        }

        [XmlIgnore, JsonIgnore]
        internal string Comment2
        {
            get { return this.GetMissionDto().GetRawComment(1); }
        }

        [XmlIgnore, JsonIgnore]
        internal string Comment3
        {
            get { return this.GetMissionDto().GetRawComment(2); }
        }

        [XmlIgnore, JsonIgnore]
        internal string Comment4
        {
            get { return this.GetMissionDto().GetRawComment(3); }
        }

        [XmlIgnore, JsonIgnore]
        internal string Comment5
        {
            get { return this.GetMissionDto().GetRawComment(4); }
        }

        [XmlIgnore, JsonIgnore]
        internal string Comment6
        {
            get { return this.GetMissionDto().GetRawComment(5); }
        }

        [XmlIgnore, JsonIgnore]
        internal string Comment7
        {
            get { return this.GetMissionDto().GetRawComment(6); }
        }

        [XmlIgnore, JsonIgnore]
        internal string Comment8
        {
            get { return this.GetMissionDto().GetRawComment(7); }
        }

        /// <summary>
        /// Cache behind CommentsAll, reset by Update.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        private List<Mutualized.MutualizedCommentViewModel> comments;

        /// <summary>
        /// Shared comment models from GetComments, cached after the first read; an empty list is
        /// cached when no mission is returned.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal List<Mutualized.MutualizedCommentViewModel> CommentsAll
        {
            get
            {
                if (this.comments == null)
                {
                    var missionDto = this.GetMissionDto();
                    var workflowContext = this.CreateWorkflowContext();
                    this.comments = missionDto == null ? new List<Mutualized.MutualizedCommentViewModel>() : missionDto.GetComments(workflowContext);
                    SetViewModelsFlags(workflowContext, this.comments, this);
                }

                return this.comments;
            }
        }

        /// <summary>
        /// Cache behind PassageEnlevement; it stays null when there is no pickup point, so that
        /// check repeats on every read.
        /// </summary>
        private PointViewModel pickupPoint;

        [XmlIgnore, JsonIgnore]
        internal PointViewModel PassageEnlevement
        {
            get
            {
                if (this.pickupPoint == null)
                {
                    var missionDto = this.GetMissionDto();
                    if (missionDto == null || missionDto.PickedUpPoint == null)
                        return null;

                    var workflowContext = this.CreateWorkflowContext();
                    this.pickupPoint = new PointViewModel(new PointViewModel.PointViewModelParameters
                    {
                        DisplayGeocodage = true,
                        DisplayMapsLink = true,
                        MinimalisticDisplay = false,
                        HidePackageReferenceLabel = false,
                        Mission = this.Mission,
                        Point = this.Mission.PickedUpPoint,
                        PointDisplay = EnlevementLivraisonEnum.Enlevement
                    }, workflowContext);
                    SetViewModelFlags(workflowContext, this.pickupPoint, this);
                }

                return this.pickupPoint;
            }
        }

        /// <summary>
        /// Cache behind PassageLivraison, with the same null-retry behaviour as the pickup cache.
        /// </summary>
        private PointViewModel deliveryPoint;

        /// <summary>
        /// Delivery point view built the same way as the pickup view, with the delivery display
        /// mode.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal PointViewModel PassageLivraison
        {
            get
            {
                if (this.deliveryPoint == null)
                {
                    var missionDto = this.GetMissionDto();
                    if (missionDto == null || missionDto.DeliveryPoint == null)
                        return null;

                    var workflowContext = this.CreateWorkflowContext();
                    this.deliveryPoint = new PointViewModel(new PointViewModel.PointViewModelParameters
                    {
                        DisplayGeocodage = true,
                        DisplayMapsLink = true,
                        MinimalisticDisplay = false,
                        HidePackageReferenceLabel = false,
                        Mission = this.Mission,
                        Point = this.Mission.DeliveryPoint,
                        PointDisplay = EnlevementLivraisonEnum.Livraison
                    }, workflowContext);
                    SetViewModelFlags(workflowContext, this.deliveryPoint, this);
                }

                return this.deliveryPoint;
            }
        }

        /// <summary>
        /// Cache behind Colis, reset by Update.
        /// </summary>
        private List<PackageViewModel> packages;

        /// <summary>
        /// Package views built with SourceColisageEnum.Ordre; each gets this order as
        /// linkedTransport so it can reach its transport. The package totals below count one entry
        /// per view in this list.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal List<PackageViewModel> Colis
        {
            get
            {
                if (this.packages == null)
                {
                    var missionDto = this.GetMissionDto();
                    if (missionDto == null || missionDto.Packages.IsCollectionNullOrEmpty())
                        this.packages = new List<PackageViewModel>();
                    else
                    {
                        var workflowContext = this.CreateWorkflowContext();
                        this.packages = missionDto.Packages.SafeConvertAll(item =>
                        {
                            var package = new PackageViewModel(false, SourceColisageEnum.Ordre, missionDto, item, workflowContext);
                            package.linkedTransport = this;
                            return package;
                        });
                        SetViewModelsFlags(workflowContext, this.packages, this);
                    }
                }

                return this.packages;
            }
        }

        /// <summary>
        /// Copied from the mission's SendBack flag.
        /// </summary>
        public bool AvecRetour { get; set; }

        /// <summary>
        /// HTML color text converted from the service ARGB background value; left unassigned when
        /// the mission has none.
        /// </summary>
        public string CouleurFondPrestation { get; set; }

        public string CouleurTextePrestation { get; set; }

        /// <summary>
        /// Comment of the current step's point: delivery for a non-pickup step, pickup otherwise;
        /// null when no mission is returned.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal string CommentaireEtape
        {
            get
            {
                var missionDto = this.GetMissionDto();
                if (missionDto == null)
                    return null;
                if (!missionDto.IsPickupStep())
                    return missionDto.DeliveryPoint.Comment;
                return missionDto.PickedUpPoint.Comment;
            }
        }

        /// <summary>
        /// Formatted custom comment lines from SetComments, replaced by a new list on each
        /// SetMission.
        /// </summary>
        public List<string> Comments { get; set; }

        public string CodeTypeVehicule { get; set; }

        public string CodeVehicule { get; set; }

        public string LibelleVehicule { get; set; }

        public string ImmatrictulationVehicule { get; set; }

        public string CodeRemorque { get; set; }

        public string LibelleRemorque { get; set; }

        public string ImmatrictulationRemorque { get; set; }

        public string CodeManutentionnaire { get; set; }

        public string LibelleManutentionnaire { get; set; }

        /// <summary>
        /// True when at least one of the vehicle, trailer or handler codes is non-blank.
        /// </summary>
        public bool HasAssignmentInfo
        {
            get
            {
                return !this.CodeVehicule.IsNullOrWhiteSpace()
                    || !this.CodeRemorque.IsNullOrWhiteSpace()
                    || !this.CodeManutentionnaire.IsNullOrWhiteSpace();
            }
        }

        /// <summary>
        /// Substate label from OrderStateLabels, or the raw code when no label comes back.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal string LibelleSousEtat
        {
            get { return OrderStateLabels.GetSubstateLabel(this.CodeSousEtat, this.CreateWorkflowContext()) ?? this.CodeSousEtat; }
        }

        /// <summary>
        /// Family codes of the current substate joined with the '¤' character.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal string CodesFamillesSousEtat
        {
            get { return OrderStateLabels.GetSubstateFamilyCodes(this.CodeSousEtat, this.CreateWorkflowContext()).JoinValuesWithChar('¤'); }
        }

        /// <summary>
        /// Pickup-to-delivery distance from the PackageStorage geolocation cache: 0 without a
        /// mission, -1 when the cache or its distance is missing.
        /// </summary>
        [XmlIgnore]
        internal int DistanceEntreEnlevementLivraisonEnMetres
        {
            get
            {
                var missionDto = this.GetMissionDto();
                if (missionDto == null)
                    return 0;

                var geolocationCache = PackageStorage.GetGeolocationCache(missionDto.InternalMissionID, this.CreateWorkflowContext());
                if (geolocationCache != null && geolocationCache.DistanceFromPickupToDeliveryPointInMeters.HasValue)
                    return geolocationCache.DistanceFromPickupToDeliveryPointInMeters.Value;
                return -1;
            }
        }

        /// <summary>
        /// Distance to the point of the current step from the same cache: to the pickup point
        /// during a pickup step, otherwise to the delivery point; 0 without a mission and -1 when
        /// the value is missing.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal int DistanceEstimeeEnMetres
        {
            get
            {
                var missionDto = this.GetMissionDto();
                if (missionDto == null)
                    return 0;

                var workflowContext = this.CreateWorkflowContext();
                if (missionDto.IsPickupStep())
                {
                    var pickupCache = PackageStorage.GetGeolocationCache(missionDto.InternalMissionID, workflowContext);
                    if (pickupCache != null && pickupCache.DistanceToPickupPointInMeters.HasValue)
                        return pickupCache.DistanceToPickupPointInMeters.Value;
                    return -1;
                }

                var deliveryCache = PackageStorage.GetGeolocationCache(missionDto.InternalMissionID, workflowContext);
                if (deliveryCache != null && deliveryCache.DistanceToDeliveryPointInMeters.HasValue)
                    return deliveryCache.DistanceToDeliveryPointInMeters.Value;
                return -1;
            }
        }

        /// <summary>
        /// Expected arrival for the current step: the cached UTC estimate converted to local time,
        /// or the point's planned local date when no estimate is cached; DateTime.MinValue without
        /// a mission.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal DateTime DateHeureArriveeEstimee
        {
            get
            {
                var missionDto = this.GetMissionDto();
                if (missionDto == null)
                    return DateTime.MinValue;

                var workflowContext = this.CreateWorkflowContext();
                if (missionDto.IsPickupStep())
                {
                    var pickupCache = PackageStorage.GetGeolocationCache(missionDto.InternalMissionID, workflowContext);
                    if (pickupCache != null && pickupCache.EstimatedArrivalToPickupPointUtc.HasValue)
                        return pickupCache.EstimatedArrivalToPickupPointUtc.Value.UtcToLocal(workflowContext);
                    return missionDto.PickedUpPoint.GetPlannedLocalDate(workflowContext);
                }

                var deliveryCache = PackageStorage.GetGeolocationCache(missionDto.InternalMissionID, workflowContext);
                if (deliveryCache != null && deliveryCache.EstimatedArrivalToDeliveryPointUtc.HasValue)
                    return deliveryCache.EstimatedArrivalToDeliveryPointUtc.Value.UtcToLocal(workflowContext);
                return missionDto.DeliveryPoint.GetPlannedLocalDate(workflowContext);
            }
        }

        /// <summary>
        /// Theoretical delay against the schedule. The reference time is the point's considered
        /// date unless the engine option MasquerHoraireTheoriqueCalculee is set or no considered
        /// date exists, in which case the planned action date is used.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal int RetardTheoriqueEnMinutes
        {
            get
            {
                var missionDto = this.GetMissionDto();
                if (missionDto == null)
                    return 0;

                var workflowContext = this.CreateWorkflowContext();
                var currentPoint = MissionHistoryQueries.GetCurrentPoint(missionDto);
                var useConsideredDate = !workflowContext.Engine.Options.MasquerHoraireTheoriqueCalculee && currentPoint.ConcideredDate.HasValue;
                var expectedDate = useConsideredDate ? currentPoint.ConcideredDate.Value : currentPoint.PlannedActionDate;

                // Returns 0 before any computation when IsEndOfDay holds for the reference date,
                // or when the condition is 'After' without an end date.
                if (expectedDate.IsEndOfDay()
                    || (currentPoint.PlannedActionDateCondition == RelDate.After && !currentPoint.PlannedEndActionDate.HasValue))
                    return 0;

                return this.ComputeTheoreticalDelay(currentPoint, expectedDate, this.CreateWorkflowContext());
            }
        }

        /// <summary>
        /// Delay of the estimated arrival against the next action date, using the same rule as
        /// ComputeTheoreticalDelay. Example: next action at 14:00 with arrival estimated at 14:20
        /// gives -20 minutes, returned as 20; an arrival at 13:50 returns 0.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal int RetardEnMinutes
        {
            get
            {
                var missionDto = this.GetMissionDto();
                if (missionDto == null)
                    return 0;

                var delay = MissionHistoryQueries.GetNextActionDate(missionDto, this.CreateWorkflowContext()) - this.DateHeureArriveeEstimee;
                if (delay.TotalMinutes < 1d)
                    return (int)(-delay.TotalMinutes);
                return 0;
            }
        }

        /// <summary>
        /// Whole days between the next action and today, truncated toward zero by the int cast.
        /// Example: a gap of 2 days 18 hours gives 2, and a gap of -6 hours gives 0.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal int JplusProchaineAction
        {
            get { return (int)(this.DateHeureProchaineAction - DateTimeTools.GetToday(this.CreateWorkflowContext())).TotalDays; }
        }

        public DateTime DateHeureEnlevement { get; set; }

        public string DateHeureEnlevementFormatee { get; set; }

        public DateTime? DateHeureEnlevementRealisee { get; set; }

        public string DateHeureEnlevementRealiseeFormatee { get; set; }

        /// <summary>
        /// Same day count for the planned pickup date.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal int JplusEnlevement
        {
            get { return (int)(this.DateHeureEnlevement - DateTimeTools.GetToday(this.CreateWorkflowContext())).TotalDays; }
        }

        /// <summary>
        /// Both pickup differences read from PassageEnlevement, which is null when the mission has
        /// no pickup point.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal FlowNumeric DiffArriveeSurSiteEtRealiseeEnlevementEnMinutes
        {
            get { return this.PassageEnlevement.DiffArriveeSurSiteEtRealiseeEnMinutes; }
        }

        [XmlIgnore, JsonIgnore]
        internal FlowNumeric DiffPrevueEtRealiseeEnlevementEnMinutes
        {
            get { return this.PassageEnlevement.DiffPrevueEtRealiseeEnMinutes; }
        }

        public DateTime DateHeureLivraison { get; set; }

        public string DateHeureLivraisonFormatee { get; set; }

        public DateTime? DateHeureLivraisonRealisee { get; set; }

        public string DateHeureLivraisonRealiseeFormatee { get; set; }

        /// <summary>
        /// Same day count for the planned delivery date.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal int JplusLivraison
        {
            get { return (int)(this.DateHeureLivraison - DateTimeTools.GetToday(this.CreateWorkflowContext())).TotalDays; }
        }

        [XmlIgnore, JsonIgnore]
        internal FlowNumeric DiffArriveeSurSiteEtRealiseeLivraisonEnMinutes
        {
            get { return this.PassageLivraison.DiffArriveeSurSiteEtRealiseeEnMinutes; }
        }

        [XmlIgnore, JsonIgnore]
        internal FlowNumeric DiffPrevueEtRealiseeLivraisonEnMinutes
        {
            get { return this.PassageLivraison.DiffPrevueEtRealiseeEnMinutes; }
        }

        /// <summary>
        /// Cache behind ModeDeDistribution; an empty view is cached when the mission has no
        /// distribution mode, so the property returns a view in every case.
        /// </summary>
        private DistributionModeViewModel distributionMode;

        [XmlIgnore, JsonIgnore]
        internal DistributionModeViewModel ModeDeDistribution
        {
            get
            {
                if (this.distributionMode == null)
                {
                    var missionDto = this.GetMissionDto();
                    if (missionDto == null || missionDto.DistributionMode == null)
                        this.distributionMode = new DistributionModeViewModel();
                    else
                    {
                        this.distributionMode = new DistributionModeViewModel(missionDto.DistributionMode);
                        SetViewModelFlags(this.CreateWorkflowContext(), this.distributionMode, this);
                    }
                }

                return this.distributionMode;
            }
        }

        /// <summary>
        /// Cache behind ScheduledTransport, with the same empty-view fallback.
        /// </summary>
        private ScheduledTransportViewModel scheduledTransport;

        [XmlIgnore, JsonIgnore]
        internal ScheduledTransportViewModel ScheduledTransport
        {
            get
            {
                if (this.scheduledTransport == null)
                {
                    var missionDto = this.GetMissionDto();
                    if (missionDto == null || missionDto.ScheduledTransport == null)
                        this.scheduledTransport = new ScheduledTransportViewModel();
                    else
                    {
                        this.scheduledTransport = new ScheduledTransportViewModel(missionDto.ScheduledTransport);
                        SetViewModelFlags(this.CreateWorkflowContext(), this.scheduledTransport, this);
                    }
                }

                return this.scheduledTransport;
            }
        }

        /// <summary>
        /// Cache behind Traction, with the same empty-view fallback.
        /// </summary>
        private LinehaulViewModel linehaul;

        [XmlIgnore, JsonIgnore]
        internal LinehaulViewModel Traction
        {
            get
            {
                if (this.linehaul == null)
                {
                    var missionDto = this.GetMissionDto();
                    if (missionDto == null || missionDto.Linehaul == null)
                        this.linehaul = new LinehaulViewModel();
                    else
                    {
                        this.linehaul = new LinehaulViewModel(missionDto.Linehaul);
                        SetViewModelFlags(this.CreateWorkflowContext(), this.linehaul, this);
                    }
                }

                return this.linehaul;
            }
        }

        /// <summary>
        /// Cache behind PersonInCharge; unlike the three above, a missing person in charge returns
        /// null and is not cached.
        /// </summary>
        private PersonInChargeViewModel personInCharge;

        [XmlIgnore, JsonIgnore]
        internal PersonInChargeViewModel PersonInCharge
        {
            get
            {
                if (this.personInCharge == null)
                {
                    var missionDto = this.GetMissionDto();
                    if (missionDto == null || missionDto.PersonInCharge == null)
                        return null;

                    this.personInCharge = new PersonInChargeViewModel(missionDto.PersonInCharge);
                    SetViewModelFlags(this.CreateWorkflowContext(), this.personInCharge, this);
                }

                return this.personInCharge;
            }
        }

        public string CodeConfigurationEdiClient { get; set; }

        public string CodeConfigurationEdiPrestation { get; set; }

        public string CodeConfigurationEdiSousTraitant { get; set; }

        /// <summary>
        /// Cache behind ParametresEdiClient; reset by Update.
        /// </summary>
        private List<CustomOrderParameterViewModel> customCustomerParameters;

        /// <summary>
        /// Customer EDI parameters. The list is created and cached before any check, so it stays
        /// empty unless CodeConfigurationEdiClient is non-blank and the mission carries customer
        /// parameters, in which case the code, raw parameters and this list go to
        /// SetCustomParametersHelper.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal List<CustomOrderParameterViewModel> ParametresEdiClient
        {
            get
            {
                if (this.customCustomerParameters == null)
                {
                    this.customCustomerParameters = new List<CustomOrderParameterViewModel>();
                    if (!this.CodeConfigurationEdiClient.IsNullOrWhiteSpace())
                    {
                        var missionDto = this.GetMissionDto();
                        if (missionDto != null && !missionDto.CustomCustomerParameters.IsCollectionNullOrEmpty())
                            this.SetCustomParametersHelper(this.CodeConfigurationEdiClient, missionDto.CustomCustomerParameters, this.customCustomerParameters, this.CreateWorkflowContext());
                    }
                }

                return this.customCustomerParameters;
            }
        }

        private List<CustomOrderParameterViewModel> customServiceParameters;

        /// <summary>
        /// Service EDI parameters, gated by CodeConfigurationEdiPrestation in the same way.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal List<CustomOrderParameterViewModel> ParametresEdiPrestation
        {
            get
            {
                if (this.customServiceParameters == null)
                {
                    this.customServiceParameters = new List<CustomOrderParameterViewModel>();
                    if (!this.CodeConfigurationEdiPrestation.IsNullOrWhiteSpace())
                    {
                        var missionDto = this.GetMissionDto();
                        if (missionDto != null && !missionDto.CustomServiceParameters.IsCollectionNullOrEmpty())
                            this.SetCustomParametersHelper(this.CodeConfigurationEdiPrestation, missionDto.CustomServiceParameters, this.customServiceParameters, this.CreateWorkflowContext());
                    }
                }

                return this.customServiceParameters;
            }
        }

        private List<CustomOrderParameterViewModel> customSubcontractorParameters;

        /// <summary>
        /// Subcontractor EDI parameters, gated by CodeConfigurationEdiSousTraitant in the same way.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal List<CustomOrderParameterViewModel> ParametresEdiSousTraitant
        {
            get
            {
                if (this.customSubcontractorParameters == null)
                {
                    this.customSubcontractorParameters = new List<CustomOrderParameterViewModel>();
                    if (!this.CodeConfigurationEdiSousTraitant.IsNullOrWhiteSpace())
                    {
                        var missionDto = this.GetMissionDto();
                        if (missionDto != null && !missionDto.CustomSubcontractorParameters.IsCollectionNullOrEmpty())
                            this.SetCustomParametersHelper(this.CodeConfigurationEdiSousTraitant, missionDto.CustomSubcontractorParameters, this.customSubcontractorParameters, this.CreateWorkflowContext());
                    }
                }

                return this.customSubcontractorParameters;
            }
        }

        /// <summary>
        /// Sums purchase quantities per sub-service code, with a null code stored under the
        /// empty-string key. Example: sub-services (A, 2), (B, 1), (A, 3) give A = 5 and B = 1.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal FlowDictionary<string, FlowNumeric> TotalQuantiteAchatParCodeSousPrestation
        {
            get
            {
                var totals = new FlowDictionary<string, FlowNumeric>();
                if (!this.SousPrestations.IsCollectionNullOrEmpty())
                {
                    foreach (var subService in this.SousPrestations)
                    {
                        var code = subService.Code ?? string.Empty;
                        if (!totals.ContainsKey(code))
                            totals.Add(code, subService.QuantiteAchat);
                        else
                            totals[code] = totals[code] + subService.QuantiteAchat;
                    }
                }

                return totals;
            }
        }

        /// <summary>
        /// Same grouping for sale quantities.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal FlowDictionary<string, FlowNumeric> TotalQuantiteVenteParCodeSousPrestation
        {
            get
            {
                var totals = new FlowDictionary<string, FlowNumeric>();
                if (!this.SousPrestations.IsCollectionNullOrEmpty())
                {
                    foreach (var subService in this.SousPrestations)
                    {
                        var code = subService.Code ?? string.Empty;
                        if (!totals.ContainsKey(code))
                            totals.Add(code, subService.QuantiteVente);
                        else
                            totals[code] = totals[code] + subService.QuantiteVente;
                    }
                }

                return totals;
            }
        }

        public string DonneurOrdre { get; set; }

        public string CodeDonneurOrdre { get; set; }

        private OrdererViewModel orderer;

        /// <summary>
        /// Orderer view, built only when the ordering party has a non-blank name; otherwise null,
        /// not cached, so the check repeats.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal OrdererViewModel Orderer
        {
            get
            {
                if (this.orderer != null)
                    return this.orderer;

                var workflowContext = this.CreateWorkflowContext();
                var missionDto = this.GetMissionDto();
                if (missionDto == null || missionDto.OrderingParty == null || missionDto.OrderingParty.Name.IsNullOrWhiteSpace())
                    return null;

                this.orderer = new OrdererViewModel(missionDto.OrderingParty, workflowContext);
                SetViewModelFlags(workflowContext, this.orderer, this);
                return this.orderer;
            }
        }

        /// <summary>
        /// Attached file views, rebuilt and flagged on every read because nothing caches them.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal List<DispatchMobileWeb.MissionFileViewModel> AttachedFiles
        {
            get
            {
                var missionDto = this.GetMissionDto();
                if (missionDto == null || missionDto.MissionFiles.IsCollectionNullOrEmpty())
                    return new List<DispatchMobileWeb.MissionFileViewModel>();

                var workflowContext = this.CreateWorkflowContext();
                var files = missionDto.MissionFiles.SafeConvertAll(item => new DispatchMobileWeb.MissionFileViewModel(missionDto, item, workflowContext));
                SetViewModelsFlags(workflowContext, files, this);
                return files;
            }
        }

        private DriverViewModel driver;

        /// <summary>
        /// Driver view, cached once built; returns null without caching when the mission or its
        /// driver is missing.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal DriverViewModel Driver
        {
            get
            {
                if (this.driver != null)
                    return this.driver;

                var missionDto = this.GetMissionDto();
                if (missionDto == null || missionDto.Driver == null)
                    return null;

                var workflowContext = this.CreateWorkflowContext();
                this.driver = new DriverViewModel(missionDto.Driver, workflowContext);
                SetViewModelFlags(workflowContext, this.driver, this);
                return this.driver;
            }
        }

        /// <summary>
        /// True when the substate of the current workflow frame equals CodeSousEtat, with null on
        /// either side read as empty, so two missing codes compare equal.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal bool SousEtatIdentiqueAuCourant
        {
            get
            {
                var currentSubstate = SubstateResolver.GetSubstateCode(this.CreateWorkflowContext().GetCurrentFrame()) ?? string.Empty;
                return currentSubstate == (this.CodeSousEtat ?? string.Empty);
            }
        }

        public FlowNumeric CashOnDeliveryAmount { get; set; }

        public string CashOnDeliveryDetail { get; set; }

        public string AirWaybillNumber { get; set; }

        /// <summary>
        /// IsFragmented, IsFirstMissionStep and IsLastMissionStep come from the mission step checks
        /// in SetInitialTransport.
        /// </summary>
        public bool IsFirstMissionStep { get; set; }

        public bool IsLastMissionStep { get; set; }

        public bool IsTracked { get; set; }

        public bool IsFragmented { get; set; }

        public bool HasPersonInCharge { get; set; }

        /// <summary>
        /// Maps each size unit to its quantity through FlowDictionary.Set, one call per size line
        /// in Encombrement order.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal FlowDictionary<string, FlowNumeric> EncombrementParUnite
        {
            get
            {
                var sizesByUnit = new FlowDictionary<string, FlowNumeric>();
                if (!this.Encombrement.IsCollectionNullOrEmpty())
                {
                    foreach (var size in this.Encombrement)
                        sizesByUnit.Set(size.Unite, size.Quantite);
                }

                return sizesByUnit;
            }
        }

        /// <summary>
        /// Passes the per-unit map to MathAndUnitTools.AggregateByKey; the other Exclu maps below
        /// do the same with their own maps.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal FlowDictionary<string, FlowNumeric> EncombrementParUniteExclu
        {
            get { return MathAndUnitTools.AggregateByKey(this.EncombrementParUnite); }
        }

        /// <summary>
        /// Counts package views whose state is null, empty or whitespace; with
        /// TotalColisAvecCodeHistoriqueColis it adds up to the number of package views.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal FlowNumeric TotalColisSansCodeHistoriqueColis
        {
            get
            {
                var total = (FlowNumeric)0.0m;
                if (this.Colis.IsCollectionNullOrEmpty())
                    return total;

                foreach (var package in this.Colis)
                {
                    if ((package.Etat ?? string.Empty).IsNullOrWhiteSpace())
                        total = total + (FlowNumeric)1.0m;
                }

                return total;
            }
        }

        [XmlIgnore, JsonIgnore]
        internal FlowNumeric TotalColisAvecCodeHistoriqueColis
        {
            get
            {
                var total = (FlowNumeric)0.0m;
                if (this.Colis.IsCollectionNullOrEmpty())
                    return total;

                foreach (var package in this.Colis)
                {
                    if (!(package.Etat ?? string.Empty).IsNullOrWhiteSpace())
                        total = total + (FlowNumeric)1.0m;
                }

                return total;
            }
        }

        /// <summary>
        /// Counts packages whose state equals the current frame's package state code, null on
        /// either side read as empty; the Exclu variant counts the rest, so the two add up to the
        /// package count. Example: states 'L', null, 'L' with current 'L' give 2 and 1.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal FlowNumeric TotalColisParCodeHistoriqueColisCourant
        {
            get
            {
                var total = (FlowNumeric)0.0m;
                if (this.Colis.IsCollectionNullOrEmpty())
                    return total;

                var currentState = SubstateResolver.GetPackageStateCode(this.CreateWorkflowContext().GetCurrentFrame()) ?? string.Empty;
                foreach (var package in this.Colis)
                {
                    if ((package.Etat ?? string.Empty) == currentState)
                        total += (FlowNumeric)1.0m;
                }

                return total;
            }
        }

        [XmlIgnore, JsonIgnore]
        internal FlowNumeric TotalColisParCodeHistoriqueColisCourantExclu
        {
            get
            {
                var total = (FlowNumeric)0.0m;
                if (this.Colis.IsCollectionNullOrEmpty())
                    return total;

                var currentState = SubstateResolver.GetPackageStateCode(this.CreateWorkflowContext().GetCurrentFrame()) ?? string.Empty;
                foreach (var package in this.Colis)
                {
                    if ((package.Etat ?? string.Empty) != currentState)
                        total += (FlowNumeric)1.0m;
                }

                return total;
            }
        }

        /// <summary>
        /// Package count per state, with a null state grouped under the empty key and whitespace
        /// kept as its own key. Example: 'L', 'L', null give L = 2 and '' = 1.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal FlowDictionary<string, FlowNumeric> TotalColisParCodeHistoriqueColis
        {
            get
            {
                var totals = new FlowDictionary<string, FlowNumeric>();
                if (!this.Colis.IsCollectionNullOrEmpty())
                {
                    foreach (var package in this.Colis)
                    {
                        var state = package.Etat ?? string.Empty;
                        if (!totals.ContainsKey(state))
                            totals.Add(state, (FlowNumeric)1.0m);
                        else
                            totals[state] = totals[state] + (FlowNumeric)1.0m;
                    }
                }

                return totals;
            }
        }

        [XmlIgnore, JsonIgnore]
        internal FlowDictionary<string, FlowNumeric> TotalColisParCodeHistoriqueColisExclu
        {
            get { return MathAndUnitTools.AggregateByKey(this.TotalColisParCodeHistoriqueColis); }
        }

        /// <summary>
        /// Sums package quantities instead of counting views, for packages in the current state;
        /// the Exclu variant sums the others.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal FlowNumeric TotalQuantiteColisParCodeHistoriqueColisCourant
        {
            get
            {
                var total = (FlowNumeric)0.0m;
                if (this.Colis.IsCollectionNullOrEmpty())
                    return total;

                var currentState = SubstateResolver.GetPackageStateCode(this.CreateWorkflowContext().GetCurrentFrame()) ?? string.Empty;
                foreach (var package in this.Colis)
                {
                    if ((package.Etat ?? string.Empty) == currentState)
                        total += package.Quantity;
                }

                return total;
            }
        }

        [XmlIgnore, JsonIgnore]
        internal FlowNumeric TotalQuantiteColisParCodeHistoriqueColisCourantExclu
        {
            get
            {
                var total = (FlowNumeric)0.0m;
                if (this.Colis.IsCollectionNullOrEmpty())
                    return total;

                var currentState = SubstateResolver.GetPackageStateCode(this.CreateWorkflowContext().GetCurrentFrame()) ?? string.Empty;
                foreach (var package in this.Colis)
                {
                    if ((package.Etat ?? string.Empty) != currentState)
                        total += package.Quantity;
                }

                return total;
            }
        }

        /// <summary>
        /// Quantity per package state, grouped the same way as TotalColisParCodeHistoriqueColis.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal FlowDictionary<string, FlowNumeric> TotalQuantiteColisParCodeHistoriqueColis
        {
            get
            {
                var totals = new FlowDictionary<string, FlowNumeric>();
                if (!this.Colis.IsCollectionNullOrEmpty())
                {
                    foreach (var package in this.Colis)
                    {
                        var state = package.Etat ?? string.Empty;
                        if (!totals.ContainsKey(state))
                            totals.Add(state, package.Quantity);
                        else
                            totals[state] = totals[state] + package.Quantity;
                    }
                }

                return totals;
            }
        }

        [XmlIgnore, JsonIgnore]
        internal FlowDictionary<string, FlowNumeric> TotalQuantiteColisParCodeHistoriqueColisExclu
        {
            get { return MathAndUnitTools.AggregateByKey(this.TotalQuantiteColisParCodeHistoriqueColis); }
        }

        /// <summary>
        /// Package count per package type, with a null type under the empty key.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal FlowDictionary<string, FlowNumeric> TotalColisParNature
        {
            get
            {
                var totals = new FlowDictionary<string, FlowNumeric>();
                if (!this.Colis.IsCollectionNullOrEmpty())
                {
                    foreach (var package in this.Colis)
                    {
                        var packageType = package.PackageType ?? string.Empty;
                        if (!totals.ContainsKey(packageType))
                            totals.Add(packageType, (FlowNumeric)1.0m);
                        else
                            totals[packageType] = totals[packageType] + (FlowNumeric)1.0m;
                    }
                }

                return totals;
            }
        }

        [XmlIgnore, JsonIgnore]
        internal FlowDictionary<string, FlowNumeric> TotalColisParNatureExclu
        {
            get { return MathAndUnitTools.AggregateByKey(this.TotalColisParNature); }
        }

        /// <summary>
        /// Quantity per package type, grouped the same way.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal FlowDictionary<string, FlowNumeric> TotalQuantiteColisParNature
        {
            get
            {
                var totals = new FlowDictionary<string, FlowNumeric>();
                if (!this.Colis.IsCollectionNullOrEmpty())
                {
                    foreach (var package in this.Colis)
                    {
                        var packageType = package.PackageType ?? string.Empty;
                        if (!totals.ContainsKey(packageType))
                            totals.Add(packageType, package.Quantity);
                        else
                            totals[packageType] = totals[packageType] + package.Quantity;
                    }
                }

                return totals;
            }
        }

        [XmlIgnore, JsonIgnore]
        internal FlowDictionary<string, FlowNumeric> TotalQuantiteColisParNatureExclu
        {
            get { return MathAndUnitTools.AggregateByKey(this.TotalQuantiteColisParNature); }
        }

        /// <summary>
        /// UTC time the driver last saw the transport; IsReaded is true once it has a value.
        /// </summary>
        public DateTime? ReadingDateUtc { get; set; }

        [XmlIgnore, JsonIgnore]
        internal bool IsReaded
        {
            get { return this.ReadingDateUtc.HasValue; }
        }

        public string Notes { get; set; }

        public string PickupAnomalyCode { get; set; }

        public string DeliveryAnomalyCode { get; set; }

        public bool OrdreRepresentantUneTournee { get; set; }

        /// <summary>
        /// Copied from the mission's one-line-per-package-quantity option.
        /// </summary>
        public bool UneLigneParQuantiteDeColis { get; set; }

        /// <summary>
        /// Other transports in the current context with the same receipt; the next property loads
        /// all transports instead. Null receipts compare equal with ==, so transports without a
        /// receipt match each other.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal List<OrderViewModel> SiblingsByReceiptInContext
        {
            get { return this.GetLinkedTransports(true, m => m.Recepisse == this.Recepisse, this.CreateWorkflowContext()); }
        }

        [XmlIgnore, JsonIgnore]
        internal List<OrderViewModel> SiblingsByReceipt
        {
            get { return this.GetLinkedTransports(false, m => m.Recepisse == this.Recepisse, this.CreateWorkflowContext()); }
        }

        /// <summary>
        /// Same matching on Reference1 to Reference3, each in a context-limited and a full variant,
        /// all reloaded on every read.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal List<OrderViewModel> SiblingsByReference1InContext
        {
            get { return this.GetLinkedTransports(true, m => m.Reference1 == this.Reference1, this.CreateWorkflowContext()); }
        }

        [XmlIgnore, JsonIgnore]
        internal List<OrderViewModel> SiblingsByReference1
        {
            get { return this.GetLinkedTransports(false, m => m.Reference1 == this.Reference1, this.CreateWorkflowContext()); }
        }

        [XmlIgnore, JsonIgnore]
        internal List<OrderViewModel> SiblingsByReference2InContext
        {
            get { return this.GetLinkedTransports(true, m => m.Reference2 == this.Reference2, this.CreateWorkflowContext()); }
        }

        [XmlIgnore, JsonIgnore]
        internal List<OrderViewModel> SiblingsByReference2
        {
            get { return this.GetLinkedTransports(false, m => m.Reference2 == this.Reference2, this.CreateWorkflowContext()); }
        }

        [XmlIgnore, JsonIgnore]
        internal List<OrderViewModel> SiblingsByReference3InContext
        {
            get { return this.GetLinkedTransports(true, m => m.Reference3 == this.Reference3, this.CreateWorkflowContext()); }
        }

        [XmlIgnore, JsonIgnore]
        internal List<OrderViewModel> SiblingsByReference3
        {
            get { return this.GetLinkedTransports(false, m => m.Reference3 == this.Reference3, this.CreateWorkflowContext()); }
        }

        /// <summary>
        /// Underlying data object for the base class, taken from GetMissionDto on every read.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        protected internal override object Dto
        {
            get { return this.GetMissionDto(); }
        }
    }
}
