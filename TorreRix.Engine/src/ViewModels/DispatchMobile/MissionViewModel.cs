namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    using TorreRix.Engine.API.DispatchMobile;
    using TorreRix.Engine.Core;
    using TorreRix.Engine.Core.ExtensionMethods;
    using TorreRix.Engine.Tools;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Serialization;

    /// <summary>
    /// The view model that display the data of a mission.
    /// </summary>
    public partial class MissionViewModel : ViewModelBase
    {

        /// <summary>
        /// Set the full display of mission
        /// </summary>
        /// <param name="parameters">Visual settings parameters</param>
        /// <param name="workflowContext">Workflow context used for labels</param>
        private void SetFullDisplay(MissionViewModelParameters parameters, WorkflowContext workflowContext)
        {
            // The white background marks the full view, while the reduced view uses pale yellow.
            BackgroundColor = WorkflowTheme.WhiteRgb;
            SendBack = Mission.SendBack;
            SetComments(parameters, workflowContext);
            SetVehicle(workflowContext);
            SetServiceAndPayment(parameters, workflowContext);
            SetCustomParameters();
            SetReferences(workflowContext);
            SetCustomerAndOrderer(workflowContext);
            SetSizes();
            // Packages are set last, and with the same parameters, so the hide and ten-package
            // rules apply after the other sections are filled.
            SetPackages(parameters, workflowContext);
        }

        /// <summary>
        /// Set the sizes display.
        /// </summary>
        private void SetSizes()
        {
            // A null or empty size collection leaves SizesByUnit as it was. Sizes are added to the
            // existing list without clearing it first.
            if (Mission.Sizes.IsCollectionNullOrEmpty())
            {
                return;
            }
            // foreach instead of Linq to pass Unity
            foreach (var size in Mission.Sizes)
            {
                // Each size becomes one "unit : quantity" line. Quantities use the invariant
                // culture.
                SizesByUnit.Add(string.Format(CultureInfo.InvariantCulture, "{0} : {1}", size.Unit, size.Quantity));
            }
        }

        /// <summary>
        /// Set the packages display.
        /// </summary>
        private void SetPackages(MissionViewModelParameters parameters, WorkflowContext workflowContext)
        {
            // These are reset before the early returns, so a hidden or empty package list still
            // leaves a zero count and non-null empty lists for the view.
            PackageQuantity = 0;
            Packages = new List<PackageViewModel>();
            ShortPackagesDetail = new List<string>();
            if (parameters.HidePackages)
            {
                return;
            }
            if (Mission.Packages.IsCollectionNullOrEmpty())
            {
                return;
            }
            const int maxPackages = 10;
            // Past ten packages the view switches to a per-type summary. Exactly ten still lists
            // every package one by one.
            if (Mission.Packages.SafeListCount() > maxPackages)
            {
                UseShortPackagesDetail = true;
                var packageShortSummary = new FlowDictionary<string, FlowNumeric>();
                foreach (var package in Mission.Packages)
                {
                    // Null packages are left out of both the per-type lines and the total
                    // quantity.
                    if (package == null)
                    {
                        continue;
                    }
                    // A package with no type is grouped under the empty key. That key, like any
                    // blank type, is shown with the ALLPACKAGES label instead of its name.
                    var packageType = package.Type ?? string.Empty;
                    if (!packageShortSummary.ContainsKey(packageType))
                    {
                        // Each type starts at zero so the addition below always has an entry to
                        // read.
                        packageShortSummary.Add(packageType, 0.0M);
                    }
                    // Quantities of the same type add up into one line. For example, types A with
                    // 2, A with 3 and B with 1 give "5 : A" and "1 : B", and PackageQuantity
                    // becomes 6.
                    packageShortSummary[packageType] = packageShortSummary[packageType] + package.Quantity;
                    PackageQuantity += package.Quantity;
                }
                foreach (var key in packageShortSummary.GetKeyList())
                {
                    ShortPackagesDetail.Add(string.Format(CultureInfo.InvariantCulture, "{0} : {1}", packageShortSummary[key], key.IsNullOrWhiteSpace() ? EmbeddedLocalization.GetTranslation("ALLPACKAGES", workflowContext) : key));
                }
            }
            else
            {
                // The total is summed separately here because the detailed view has no grouping
                // step to collect it.
                foreach (var item in Mission.Packages)
                {
                    PackageQuantity += item.Quantity;
                }
                // Each package gets its own view model, marked as coming from the mission rather
                // than from another package source.
                Packages = Mission.Packages.Select(item => new PackageViewModel(false, SourceColisageEnum.Ordre, item, parameters, workflowContext)).ToList();
            }
        }

        /// <summary>
        /// Payment summary
        /// </summary>
        /// <param name="workflowContext">Context for labels</param>
        private void SetPayment(WorkflowContext workflowContext)
        {
            // The amount is formatted with the invariant culture, so decimals always use a dot
            // whatever the device language. A missing currency symbol falls back to €.
            CashOnDeliveryPaymentMode = string.Format(CultureInfo.InvariantCulture, "{0} : {1}  ({2}){3}",
                EmbeddedLocalization.GetTranslation("CASHONDELIVERY", workflowContext),
                Mission.CashOnDeliveryAmount,
                this.Mission.SellCurrencySymbol ?? "€",
                (!(Mission.CashOnDeliveryModeLabel ?? Mission.CashOnDeliveryMode).IsNullOrWhiteSpace()) ? string.Format(CultureInfo.InvariantCulture, " - {0}", (Mission.CashOnDeliveryModeLabel ?? Mission.CashOnDeliveryMode)) : string.Empty);
            // The free-text detail is copied as it is and may be null.
            CashOnDeliveryDetail = Mission.CashOnDeliveryLabel;
        }

        /// <summary>
        /// Set the parameters by categories
        /// </summary>
        private void SetCustomParameters()
        {
            // Each list is created even when its source is null or empty, so the view always binds
            // to a list. The Has flag tells the view whether to show the section.
            ServiceCustomParamters = new List<string>();
            // The flag mirrors the source collection, and a null collection counts as empty.
            HasServiceCustomParameters = !Mission.CustomServiceParameters.IsCollectionNullOrEmpty();
            if (HasServiceCustomParameters)
            {
                foreach (var parameter in Mission.CustomServiceParameters)
                {
                    ServiceCustomParamters.Add(string.Format(CultureInfo.InvariantCulture, "{0} : {1}", parameter.Label, parameter.Value));
                }
            }
            CustomerCustomParamters = new List<string>();
            HasCustomerCustomParameters = !Mission.CustomCustomerParameters.IsCollectionNullOrEmpty();
            if (HasCustomerCustomParameters)
            {
                foreach (var parameter in Mission.CustomCustomerParameters)
                {
                    CustomerCustomParamters.Add(string.Format(CultureInfo.InvariantCulture, "{0} : {1}", parameter.Label, parameter.Value));
                }
            }
            SubcontractorCustomParamters = new List<string>();
            HasSubcontractorCustomParameters = !Mission.CustomSubcontractorParameters.IsCollectionNullOrEmpty();
            if (HasSubcontractorCustomParameters)
            {
                foreach (var parameter in Mission.CustomSubcontractorParameters)
                {
                    SubcontractorCustomParamters.Add(string.Format(CultureInfo.InvariantCulture, "{0} : {1}", parameter.Label, parameter.Value));
                }
            }
        }

        /// <summary>
        /// Minimalistic display
        /// </summary>
        private void SetMinimalisticDisplay(WorkflowContext parameters)
        {
            //Pas de packages
            Packages = new List<PackageViewModel>();
            // The pale yellow background marks the reduced view, while the full view uses white.
            BackgroundColor = WorkflowTheme.PaleYellowRgb;

            // The builder comes from a shared pool. It goes back in the finally block even if a
            // translation or lookup throws.
            var builder = StringBuilderPool.Shared.Get();
            try
            {
                // The mission number shown here is the customer order reference found from the
                // customer code.
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0} : {1}", EmbeddedLocalization.GetTranslation("MISSIONNUMBER_SHORT", parameters), RequestApiRegistry.GetCustomerOrderRefs(this.Mission.CustomerCode, parameters));

                // The ordering party is added only when it exists and has a non-blank name.
                // Otherwise the line holds the mission number alone.
                if (Mission.OrderingParty != null
                    && !Mission.OrderingParty.Name.IsNullOrWhiteSpace())
                {
                    builder.AppendFormat(CultureInfo.InvariantCulture, " {1} : {0}", EmbeddedLocalization.GetTranslation("ORDERINGPARTY_SHORT", parameters), Mission.OrderingParty.Name);
                }
                // The text is copied out with ToString before the builder goes back to the pool,
                // because the pool may hand the same instance out again.
                Comments = new List<string>() { builder.ToString() };
            }
            finally
            {
                StringBuilderPool.Shared.Return(builder);
            }

        }

        /// <summary>
        /// Set comments for customer
        /// </summary>
        private void SetComments(MissionViewModelParameters parameters, WorkflowContext workflowContext)
        {
            // Comments is replaced with an empty list before the hide and empty checks, so it is
            // never left null or holding an earlier result.
            Comments = new List<string>();
            if (parameters.HideComments)
            {
                return;
            }
            if (Mission.CustomCommentFields.IsCollectionNullOrEmpty())
            {
                return;
            }
            const int maxComments = 8;
            // Only the first eight comment slots are read. An empty slot is skipped but still uses
            // one of the eight positions, so a value in slot nine or later is never shown.
            for (int cpt = 0; (cpt < maxComments) && (cpt < Mission.CustomCommentFields.Length); cpt++)
            {
                if (!Extension.HasValue(Mission.CustomCommentFields[cpt]))
                {
                    continue;
                }
                // The first call takes the workflow context and gives the label; the second gives
                // the field's value. The joined "label : value" text is trimmed.
                Comments.Add(string.Format(CultureInfo.InvariantCulture, "{0} : {1}", MissionHistoryQueries.GetCommentFieldAt(Mission, cpt, workflowContext), MissionHistoryQueries.GetCommentFieldAt(Mission, cpt)).SafeTrim());
            }
        }

        #region Properties

        /// <summary>
        /// Gets or sets the <see cref="PointViewModel"/> of the pickup.
        /// </summary>
        public PointViewModel PickupPoint { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="PointViewModel"/> of the delivery.
        /// </summary>
        public PointViewModel DeliveryPoint { get; set; }

        /// <summary>
        /// Gets or sets the no title summary of the packages associate to this mission.
        /// </summary>
        public FlowNumeric PackageQuantity { get; set; }

        /// <summary>
        /// true to use the short packages detail. Display only if there more than 10 packages
        /// </summary>
        public bool UseShortPackagesDetail { get; set; }

        /// <summary>
        /// Gets or sets the short packages detail.
        /// </summary>
        public List<string> ShortPackagesDetail { get; set; }

        /// <summary>
        /// Gets or sets the lis of the packages associate to this mission.
        /// </summary>
        public List<PackageViewModel> Packages { get; set; }

        /// <summary>
        /// Gets or sets the lis of the references for the mission.
        /// </summary>
        public List<string> References { get; set; }

        /// <summary>
        /// Indicate has custom customers parameters
        /// </summary>
        public bool HasCustomerCustomParameters { get; set; }

        /// <summary>
        /// Gets or sets the lis of the customer parameters.
        /// </summary>
        public List<string> CustomerCustomParamters { get; set; }

        /// <summary>
        /// Indicate has custom service parameters
        /// </summary>
        public bool HasServiceCustomParameters { get; set; }

        /// <summary>
        /// Gets or sets the lis of the service custom parameters.
        /// </summary>
        public List<string> ServiceCustomParamters { get; set; }

        /// <summary>
        /// Indicate has custom subcontractor parameters
        /// </summary>
        public bool HasSubcontractorCustomParameters { get; set; }

        /// <summary>
        /// Gets or sets the lis of the subcontractor custom parameters.
        /// </summary>
        public List<string> SubcontractorCustomParamters { get; set; }

        /// <summary>
        /// Indicate has empty ordering party groupe informations
        /// </summary>
        public bool HasOrderer { get; set; }

        /// <summary>
        /// Gets or sets the ordering party group name.
        /// </summary>
        public string OrdererName { get; set; }

        /// <summary>
        /// Gets or sets the ordering party group code.
        /// </summary>
        public string OrdererCode { get; set; }

        /// <summary>
        /// Gets or sets the ordering party group first phone.
        /// </summary>
        public string OrdererPhone1 { get; set; }

        /// <summary>
        /// Gets or sets the ordering party group second phone.
        /// </summary>
        public string OrdererPhone2 { get; set; }

        /// <summary>
        /// Gets or sets the ordering party group third phone.
        /// </summary>
        public string OrdererPhone3 { get; set; }

        /// <summary>
        /// Gets or sets the ordering party group email address.
        /// </summary>
        public string OrdererEmail { get; set; }

        /// <summary>
        /// Indicate has empty person in charge informations
        /// </summary>
        public bool HasPersonInCharge { get; set; }


        /// <summary>
        /// Gets or sets the person in charge.
        /// </summary>
        public PersonInChargeViewModel PersonInCharge { get; set; }

        /// <summary>
        /// Gets or sets the label of type of service.
        /// </summary>
        public string ServiceLabel { get; set; }

        /// <summary>
        /// Gets or sets the price to pay to the sub contractor.
        /// </summary>
        public FlowNumeric BuyingPrice { get; set; }

        /// <summary>
        /// Detail of BuyingPrice
        /// </summary>
        public string BuyingPriceDetail { get; set; }

        /// <summary>
        /// The cash on delivery line holds the translated label, the amount, the currency
        /// symbol and the payment mode when one is set.
        /// </summary>
        public string CashOnDeliveryPaymentMode { get; set; }

        /// <summary>
        /// The free-text cash on delivery label from the mission.
        /// </summary>
        public string CashOnDeliveryDetail { get; set; }

        /// <summary>
        /// Gets the air waybill number.
        /// </summary>
        public string AirWaybillNumber { get; set; }

        /// <summary>
        /// Gets or sets the directive for vehicule to use with this mission.
        /// </summary>
        public bool HasVehicle { get; set; }

        /// <summary>
        /// Gets or sets the type of vehicle for display.
        /// </summary>
        public string VehicleTypeCode { get; set; }

        /// <summary>
        /// Gets or sets the directive for the registration number of the vehicle to use with this mission.
        /// </summary>
        public string VehicleRegistration { get; set; }

        /// <summary>
        /// Gets or sets the directive for the code of the vehicle to use with this mission.
        /// </summary>
        public string VehicleCode { get; set; }

        /// <summary>
        /// Gets or sets the directive for the vehicle to use with this mission.
        /// </summary>
        public string VehicleLabel { get; set; }

        /// <summary>
        /// Gets or sets the directive for the registration number of the trailer to use with this mission.
        /// </summary>
        public string TrailerRegistration { get; set; }

        /// <summary>
        /// Gets or sets the directive for the registration code of the trailer to use with this mission.
        /// </summary>
        public string TrailerCode { get; set; }

        /// <summary>
        /// Gets or sets the directive for the trailer code to use with this mission.
        /// </summary>
        public string TrailerLabel { get; set; }

        /// <summary>
        /// Gets or sets the handling code.
        /// </summary>
        public string HandlerCode { get; set; }

        /// <summary>
        /// Gets or sets the handling label.
        /// </summary>
        public string HandlerLabel { get; set; }

        /// <summary>
        /// Gets or sets the list of sizes by unit
        /// </summary>
		public List<string> SizesByUnit { get; set; }

        /// <summary>
        /// Gets or sets the reader stamp and timestamp
        /// </summary>
        public DateTime? ReadingDateUtc { get; set; }

        /// <summary>
        /// Gets the customer's family code.
        /// </summary>
        public string CustomerFamilyCode { get; set; }

        /// <summary>
        /// Gets the customer's label.
        /// </summary>
        public string CustomerLabel { get; set; }

        /// <summary>
        /// Gets or sets the comments.
        /// </summary>
        public List<string> Comments { get; set; }

        /// <summary>
        /// Gets or sets whether the mission is sent back.
        /// </summary>
        public bool SendBack { get; set; }

        /// <summary>
        /// Gets or sets the header display to fit the screen.
        /// </summary>
        public string Header { get; set; }

        /// <summary>
        /// Gets or sets true to show the maps/navigation link.
        /// </summary>
        public bool EnableMapsLink { get; set; }

        /// <summary>
        /// Gets or sets true to show the geocodage coordinates.
        /// </summary>
        public bool ShowLocationCoord { get; set; }

        /// <summary>
        /// Gets or sets the background color
        /// </summary>
        public int BackgroundColor { get; set; }

        /// <summary>
        /// Gets or sets the anomaly code on pickup.
        /// </summary>
        public string PickupAnomalyCode { get; set; }

        /// <summary>
        /// Gets or sets the anomaly code on delivery.
        /// </summary>
        public string DeliveryAnomalyCode { get; set; }

        /// <summary>
        /// Gets whether this mission was read.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        internal bool IsReaded => ReadingDateUtc != null;

        /// <summary>
        /// Gets the order from this mission.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        internal OrderViewModel Order
        {
            get
            {
                // A new context and a new OrderViewModel are built on every read. Nothing is
                // cached, so each access gives a separate instance.
                var workflowContext = CreateWorkflowContext();
                var orderViewModel = new OrderViewModel(Mission, workflowContext);
                // Flags from this mission view model are copied onto the new order view model
                // before it is returned.
                SetViewModelFlags(workflowContext, orderViewModel, this);
                return orderViewModel;
            }
        }

        #endregion

        /// <summary>
        /// Gets or sets the mission line from the data base.
        /// </summary>
        internal API.DispatchMobile.Mission Mission { get; private set; }

        /// <summary>
        /// Interne MissionViewModel parameters
        /// </summary>
        internal class MissionViewModelParameters
        {
            /// <summary>
            /// source mission for viewmodel
            /// </summary>
            public TorreRix.Engine.API.DispatchMobile.Mission Mission { get; set; }

            /// <summary>
            /// Display point viewmodel infos
            /// </summary>
            public EnlevementLivraisonEnum PointDisplay { get; set; }

            /// <summary>
            /// Indicate to display viewmodel geocodage infos
            /// </summary>
            public bool DisplayGeocodage { get; set; }

            /// <summary>
            /// Indicate to display maps link
            /// </summary>
            public bool DisplayMapsLink { get; set; }

            /// <summary>
            /// Indicate to display navigation icon
            /// </summary>
            public bool ShowNavigationIcon { get; set; }

            /// <summary>
            /// Indicate to display minimalistic interface
            /// </summary>
            public bool MinimalisticDisplay { get; set; }

            /// <summary>
            ///Do not display package reference label for recipient
            /// </summary>
            public bool HidePackageReferenceLabel { get; set; }

            /// <summary>
            /// Indicate to hide comments
            /// </summary>
            public bool HideComments { get; set; }

            /// <summary>
            /// Indicate to hide the service & custom parameters
            /// </summary>
            public bool HideService { get; set; }

            /// <summary>
            /// Do not display package barcodes for recipient
            /// </summary>
            public bool HidePackageBarcodes { get; set; }

            /// <summary>
            /// Do not display the packages informations for recipient
            /// </summary>
            public bool HidePackages { get; set; }

            /// <summary>
            /// Do not display the missions number for recipient
            /// </summary>
            public bool HideMissionNumber { get; set; }

            /// <summary>
            /// Do not display the cash on deliver for recipient
            /// </summary>
            public bool HideCashOnDelivery { get; set; }

            /// <summary>
            /// Instance
            /// </summary>
            public MissionViewModelParameters()
            {
                // The point display starts as not defined until a caller sets it to pickup or
                // delivery.
                PointDisplay = EnlevementLivraisonEnum.NonDefini;
            }

        }
    }
}
