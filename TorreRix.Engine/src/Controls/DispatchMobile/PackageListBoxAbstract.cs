using TorreRix.Engine.Actions;
using TorreRix.Engine.Actions.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.Interfaces.Controls;
using TorreRix.Engine.Interfaces.Controls;
using TorreRix.Engine.Interfaces.DispatchMobile;
using TorreRix.Engine.RequestAndOperation;
using TorreRix.Engine.RequestAndOperation.DispatchMobile;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchMobile;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.RequestAndOperation;

namespace TorreRix.Engine.Controls.DispatchMobile
{
	public abstract partial class PackageListBoxAbstract : FlowControl, ISlidableControl, ISizableControl, IGraphicalListInput, IOptionalValueControl, IHeightControl
	{
		private System.Collections.IList _viewModels;
		private SourceColisageEnum _sourceColisage;
		private bool _afficherEntete;
		private bool _afficherColisPrevueEnLivraison;
		private bool _excludeAnomalie;
		private bool _afficherLesAnnonces;
		private bool _excludeEnlevement;
		private bool _excludeLivraison;
		private bool _showScrollBar;
        private int _tailleDuTexte;
        private string _mandatory;

        [Newtonsoft.Json.JsonIgnore]
        [XmlIgnore]
        public System.Collections.IList ViewModels
        {
            get { return this._viewModels; }
            private set { this._viewModels = value; }
        }

        [XmlAttribute]
        [DefaultValue(SourceColisageEnum.Automatique)]
        public SourceColisageEnum SourceColisage
        {
            get { return this._sourceColisage; }
            set { this._sourceColisage = value; }
        }

        [XmlAttribute]
        [DefaultValue(true)]
        public bool AfficherEntete
        {
            get { return this._afficherEntete; }
            set { this._afficherEntete = value; }
        }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool AfficherColisPrevueEnLivraison
        {
            get { return this._afficherColisPrevueEnLivraison; }
            set { this._afficherColisPrevueEnLivraison = value; }
        }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool ExclureAnomalie
        {
            get { return this._excludeAnomalie; }
            set { this._excludeAnomalie = value; }
        }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool AfficherLesAnnonces
        {
            get { return this._afficherLesAnnonces; }
            set { this._afficherLesAnnonces = value; }
        }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool ExclureEnlevement
        {
            get { return this._excludeEnlevement; }
            set { this._excludeEnlevement = value; }
        }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool ExclureLivraison
        {
            get { return this._excludeLivraison; }
            set { this._excludeLivraison = value; }
        }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool ShowScrollbar 
        { 
            get { return this._showScrollBar; }
            set { this._showScrollBar = value; }
        }

        [XmlAttribute]
        [DefaultValue(9)]
        public int TailleTexte
        {
            get { return this._tailleDuTexte; }
            set { this._tailleDuTexte = value; }
        }

        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string Mandatory {
            get { return this._mandatory; }
            set { this._mandatory = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMandatory()
        {
            // Mandatory is written whenever it holds a value, so a false value survives a save and
            // reload; an unset value keeps the serialized form minimal.
            return !this.Mandatory.IsNullOrWhiteSpace();
        }

		[JsonIgnore]
		[XmlIgnore]
		public bool ComputedMandatory
		{
            // Without an engine the raw Mandatory string is parsed and no tags are replaced.
            // Otherwise tags are resolved against the data source first.
            get { return (bool)FlowBoolean.FromString(this.Engine == null ? this.Mandatory : WorkflowEngine.ReplaceTagsInternal(this.CreateWorkflowContext(), this.Mandatory, this.DataSource), true); }
		}

		[XmlAttribute]
		public string ActionClick { get; set; }

        private bool _actionOnClick;
        [XmlAttribute]
        [DefaultValue(false)]
        public bool RemplirObjetMetierAuClick
        {
			get { return this._actionOnClick; }
			set { this._actionOnClick = value; }
		}

		private bool _actionOnInput;
		[XmlAttribute]
		[DefaultValue(false)]
		public bool RemplirContexte
        {
			get { return this._actionOnInput; }
			set { this._actionOnInput = value; }
		}

		private bool _selectOnValidation;
		[XmlAttribute]
		[DefaultValue(false)]
		public bool ToutSelectionnerLorsDeLaValidation {
			get { return this._selectOnValidation; }
			set { this._selectOnValidation = value; }
		}

		private string _excludeStatut;
		[XmlAttribute]
		public string SaufEtatHistoriqueColis
        {
			get { return this._excludeStatut; }
			set { this._excludeStatut = value; }
		}

		private string _filterStates;
		[XmlAttribute]
		public string UniquementEtatHistoriqueColis
        {
			get { return this._filterStates; }
			set { this._filterStates = value; }
		}

		private InclusionEnum _barcodeFilter;
		[XmlAttribute]
		[DefaultValue(InclusionEnum.Tous)]
		public InclusionEnum CodeABarres {
			get { return this._barcodeFilter; }
			set { this._barcodeFilter = value; }
		}

		private string _fixedHeight;
		[XmlAttribute]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string FixedHeight
        {
			get { return this._fixedHeight; }
			set { this._fixedHeight = value; }
		}

		[XmlIgnore]
		[JsonIgnore]
		public int? ComputedFixedHeight
        {
			// Tags are resolved on every read. A value that does not convert gives whatever the
			// FlowNumeric conversion yields.
			get { return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(this.CreateWorkflowContext(), this.FixedHeight, this.DataSource); }
		}

		private string _heightPercent;
		[XmlAttribute]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string HeightPercent
        {
			get { return this._heightPercent; }
			set { this._heightPercent = value; }
		}

		[XmlIgnore]
		[JsonIgnore]
		public int? ComputedHeightPercent
        {
            get {
				return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(this.CreateWorkflowContext(), this.HeightPercent, this.DataSource);
			}
		}

		private bool _autoHeight;
        [XmlIgnore]
        [JsonIgnore]
        public bool AutoHeight
        {
			get { return this._autoHeight; }
			set { this._autoHeight = value; }
		}

		[XmlIgnore]
		[JsonIgnore]
        public ElementMetierEnum BusinessObject
        {
            get
            {
                return ElementMetierEnum.UnColis;
            }
        }
		protected abstract ViewModel GetSelectedItem();

		protected PackageListBoxAbstract()
		{
			// These assignments mirror the DefaultValue attributes, so a freshly built control
			// matches what a serializer treats as default.
			this.SourceColisage = SourceColisageEnum.Automatique;
			this.TailleTexte = 9;
			this.AfficherEntete = true;
			this.CodeABarres = InclusionEnum.Tous;
		}

		protected WorkflowResponse<List<ViewModel>> GetListToDisplay(WorkflowContext workflowContext)
		{
			if (workflowContext == null)
			{
				throw new ArgumentNullException("workflowContext");
			}
			SourceColisageEnum sourceColisageEnum = this.SourceColisage;
			if (sourceColisageEnum == SourceColisageEnum.Automatique)
			{
				// Automatique is resolved on every call from the current frame's action. When that
				// action is a waypoint action the list reads waypoints, otherwise it reads orders.
				sourceColisageEnum = (Extension.IsWaypointAction(workflowContext.GetCurrentFrame().ActionARealiser) ? SourceColisageEnum.PointDePassage : SourceColisageEnum.Ordre);
			}
			WorkflowResponse<List<ViewModel>> response;
            switch (sourceColisageEnum)
			{
			    case SourceColisageEnum.PointDePassage:
				    response = this.GetFromWaypoints(workflowContext);
				    break;
                case SourceColisageEnum.Ordre:
				    response = this.GetFromOrders(workflowContext);
				    break;
                case SourceColisageEnum.ColisNonTraitesDansContexteCourant:
				    response = this.GetFromUnHandledPackagesInCurrentContexte(workflowContext);
				    break;
                case SourceColisageEnum.ColisTraitesDansContexteCourant:
				    response = this.GetFromHandledPackagesInCurrentContext(workflowContext, false);
				    break;
                case SourceColisageEnum.ColisTraitesDansContexteEtAdresseCourante:
				    response = this.GetFromHandledPackagesInCurrentContext(workflowContext, true);
				    break;
                default:
				    throw new NotSupportedException();
			}
			// Flags are applied to the fresh list before it replaces ViewModels, so anything that
			// reads ViewModels afterwards sees flagged items.
			ViewModelBase.SetViewModelsFlags(workflowContext, (System.Collections.IList)response.Data, this.DataSource);
			this.ViewModels = response.Data;
			return response;
		}

		private WorkflowResponse<List<ViewModel>> GetFromUnHandledPackagesInCurrentContexte(WorkflowContext workflowContext)
		{
			WorkflowResponse<List<Package>> workflowResponse = OrderQueries.GetMissionPackages(workflowContext, new OrderQueries.OrderFormBase
			{
				FiltrerSurContexteCourant = true,
				OnlyCurrentContexte = false,
				DontExecuteQuery = false
			});
			if (!workflowResponse.Succeeded)
			{
				return new WorkflowResponse<List<ViewModel>>(workflowResponse);
			}
			PackageListBoxAbstract.UnHandledPackagesByAddressTable unhandledPackages = new PackageListBoxAbstract.UnHandledPackagesByAddressTable();
			List<string> excludedPackageStateList = this.GetExcludedPackageStateList(workflowContext);
			List<string> includedPackageStateList = this.GetIncludedPackageStateList(workflowContext);
			foreach (Package current in workflowResponse.Data)
			{
				if (this.IsMissionPackageValid(current, excludedPackageStateList, includedPackageStateList, workflowContext))
				{
					this.BuildPackageByAddressDictionary(workflowContext, current, unhandledPackages);
				}
			}
			return PackageListBoxAbstract.GetFromUnHandledPackagesByAddress(unhandledPackages, workflowContext);
		}

        internal override IWorkflowResponse FillData(FillDataContext workflowContext, IList viewModels)
        {
            // This overload is not used by this control, and calling it always throws.
            throw new NotSupportedException();
        }

        private static WorkflowResponse<List<ViewModel>> GetFromUnHandledPackagesByAddress(PackageListBoxAbstract.UnHandledPackagesByAddressTable unhandledPackages, WorkflowContext workflowContext)
		{
            WorkflowResponse<List<ViewModel>> result = new WorkflowResponse<List<ViewModel>>
			{
				Succeeded = true,
				Data = new List<ViewModel>()
			};
			foreach (string current in unhandledPackages.Addresses.GetKeyList())
			{
				Address address = AddressConverter.ToAddress(unhandledPackages.Addresses[current]);
				// An address key whose point cannot be converted is skipped entirely, so its
				// packages never appear in the list.
				if (address != null)
				{
					// The pooled builder is returned in the finally block, so it goes back to the
					// pool even if formatting or translation throws.
					StringBuilder stringBuilder = StringBuilderPool.Shared.Get();
					try
					{
						// Placeholders put zip and city before the name, for example "69000 - Lyon
						// Depot". The trim strips a dangling separator when parts are empty: with
						// no zip the format yields " - Lyon Depot", which becomes "Lyon Depot".
						stringBuilder.Append(string.Format(CultureInfo.InvariantCulture, "{1} - {2} {0}", new object[]
						{
							address.Name,
							address.ZipCode,
							address.City
						}).Trim(new char[]
						{
							' ',
							'-',
							'\t',
							'\n',
							'\r'
						}));
						stringBuilder.Append(':');
						stringBuilder.AppendLine();
						stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0} {1}", new object[]
						{
							unhandledPackages.PackageByAddresses[current].SafeListCount(),
							EmbeddedLocalization.GetTranslation("Elements", workflowContext)
						});
						string displayText = stringBuilder.ToString();
						// Each address adds one header row with no package, followed by one row
						// per package at that address. The header count is the length of that same
						// package list.
						result.Data.Add(new ViewModel(SourceColisageEnum.Ordre, (Package)null, displayText, workflowContext));
						foreach (Package current2 in unhandledPackages.PackageByAddresses[current])
						{
							result.Data.Add(new ViewModel(SourceColisageEnum.Ordre, current2, (string)null, workflowContext));
						}
					}
					finally
					{
						StringBuilderPool.Shared.Return(stringBuilder);
					}
				}
			}
			return result;
		}

		private bool IsMissionPackageValid(Package p, ICollection<string> excludedPackageStates, ICollection<string> includedPackageStates, WorkflowContext workflowContext)
		{
			if (!this.IsMissionPackageStateValid(p, excludedPackageStates, includedPackageStates, workflowContext))
			{
				return false;
			}
			// Avec keeps only packages with a barcode and Sans keeps only those without. Tous
			// passes both checks.
			if (this.CodeABarres == InclusionEnum.Avec && p.BarCode.IsNullOrWhiteSpace())
			{
				return false;
			}
			if (this.CodeABarres == InclusionEnum.Sans && !p.BarCode.IsNullOrWhiteSpace())
			{
				return false;
			}
			return true;
		}

		private bool IsMissionPackageStateValid(Package p, ICollection<string> excludedPackageStates, ICollection<string> includedPackageStates, WorkflowContext workflowContext)
		{
			// An empty or null exclusion list filters nothing. Exclusion is checked before
			// inclusion, so a state present in both lists is rejected.
			if (!excludedPackageStates.IsCollectionNullOrEmpty() && excludedPackageStates.Contains(p.State))
			{
				return false;
			}
			// An empty or null inclusion list accepts every state. A non-empty one rejects any
			// state it does not contain.
			if (!includedPackageStates.IsCollectionNullOrEmpty() && !includedPackageStates.Contains(p.State))
			{
				return false;
			}
			if (this.ExclureEnlevement && OrderHelpers.IsStateForPickup(p.State, workflowContext))
			{
				return false;
			}
			if (this.ExclureLivraison && OrderHelpers.IsStateForDelivery(p.State, workflowContext))
			{
				return false;
			}
			return true;
		}
		private WorkflowResponse<List<ViewModel>> GetFromHandledPackagesInCurrentContext(WorkflowContext workflowContext, bool onlyCurrentAddress)
		{
            WorkflowResponse<List<ViewModel>> result = new WorkflowResponse<List<ViewModel>>
			{
				Succeeded = true,
				Data = new List<ViewModel>()
			};
			List<string> excludedPackageStates = this.GetExcludedPackageStateList(workflowContext);
			List<string> includedPackageStates = this.GetIncludedPackageStateList(workflowContext);
			foreach (Operation current in workflowContext.GetCurrentFrame().Operations)
			{
				if (current != null && !current.Entities.IsCollectionNullOrEmpty<IEntities>())
				{
					foreach (IEntities current2 in current.Entities)
					{
						IDispatchMobileEntities dispatchMobileEntities = current2 as IDispatchMobileEntities;
						if (dispatchMobileEntities != null && (!onlyCurrentAddress || dispatchMobileEntities.IsRelatedToCurrentContextAddressIdOrCode(workflowContext)))
						{
							this.GetFromHandledPackagesInCurrentContextFromEntity(dispatchMobileEntities, excludedPackageStates, includedPackageStates, result.Data, workflowContext);
						}
					}
				}
			}
			return result;
		}

		private void GetFromHandledPackagesInCurrentContextFromEntity(IDispatchMobileEntities entity, ICollection<string> excludedPackageStates, ICollection<string> includedPackageStates, ICollection<ViewModel> viewModels, WorkflowContext workflowContext)
		{
			if (!entity.Packages.IsCollectionNullOrEmpty<Package>())
			{
                foreach (Package current in entity.Packages)
				{
					Package p = current;
					if (this.IsMissionPackageValid(p, excludedPackageStates, includedPackageStates, workflowContext))
					{
						// A mission is attached to the row only when the entity holds exactly one
						// mission. With zero or several missions the row is built from the package
						// alone.
						if (entity.Missions.SafeListCountEquals(1))
						{
							viewModels.Add(new ViewModel(this.AfficherEntete, SourceColisageEnum.Ordre, entity.Missions.SafeFirstItem<Mission>(), p, workflowContext));
						}
						else
						{
							viewModels.Add(new ViewModel(this.AfficherEntete, SourceColisageEnum.Ordre, p, (MissionViewModel.MissionViewModelParameters)null, workflowContext));
						}
					}
				}
			}
			this.GetFromHandledPackagesInCurrentContextFromWaypoint(entity, viewModels, workflowContext);
		}

		private void GetFromHandledPackagesInCurrentContextFromWaypoint(IDispatchMobileEntities entity, ICollection<ViewModel> viewModels, WorkflowContext workflowContext)
		{
			if (!entity.WayPointPackages.IsCollectionNullOrEmpty<WayPointPackage>())
			{
                foreach (WayPointPackage current in entity.WayPointPackages)
				{
					WayPointPackage wpp = current;
					if (this.IsValidWayPointPackageState(wpp))
					{
						// As with missions, the waypoint is attached only when the entity holds
						// exactly one.
						if (entity.WayPoints.SafeListCountEquals(1))
						{
							viewModels.Add(new ViewModel(this.AfficherEntete, SourceColisageEnum.PointDePassage, entity.WayPoints.SafeFirstItem<WayPoint>(), wpp, 1, workflowContext));
						}
						else
						{
							viewModels.Add(new ViewModel(this.AfficherEntete, SourceColisageEnum.PointDePassage, wpp, workflowContext));
						}
					}
				}
			}
			else if (entity.IsPackageBarcode)
			{
                Package package = new Package();
				package.BarCode = entity.BarcodeRaw;
				package.Type = entity.Typo;
				viewModels.Add(new ViewModel(this.AfficherEntete, SourceColisageEnum.Ordre, package, (MissionViewModel.MissionViewModelParameters)null, workflowContext));
			}
		}

		private bool IsValidWayPointPackageState(WayPointPackage pkg)
		{
			// Action is a flag set: a package flagged both Pickup and Delivery is dropped if
			// either exclusion is on.
			if (this.ExclureEnlevement && (pkg.Action & WayPointPackage.WayPointPackageActionEnum.Pickup) == WayPointPackage.WayPointPackageActionEnum.Pickup)
			{
				return false;
			}
			if (this.ExclureLivraison && (pkg.Action & WayPointPackage.WayPointPackageActionEnum.Delivery) == WayPointPackage.WayPointPackageActionEnum.Delivery)
			{
				return false;
			}
			// Anomaly packages are excluded only when ExclureAnomalie is set. Every other package
			// passes.
			return !this.ExclureAnomalie || (pkg.Action & WayPointPackage.WayPointPackageActionEnum.Anomaly) != WayPointPackage.WayPointPackageActionEnum.Anomaly;
		}

		private WorkflowResponse<List<ViewModel>> GetFromOrders(WorkflowContext workflowContext)
		{
            WorkflowResponse<List<ViewModel>> result = new WorkflowResponse<List<ViewModel>>
			{
				Succeeded = true,
				Data = new List<ViewModel>()
			};
			// These exclusions are pushed into the query itself. The state, barcode and
			// pickup/delivery checks are still applied afterwards to each returned package.
			List<string> list = new List<string>();
			if (this.ExclureEnlevement)
			{
				list.Add(PackageState.PreparedStateBegin);
			}
			if (this.ExclureLivraison)
			{
				list.Add(PackageState.OnBoardBegin);
				list.Add(PackageState.IncidentSur);
			}
			WorkflowResponse<List<Package>> workflowResponse = OrderQueries.GetMissionPackages(workflowContext, new OrderQueries.OrderFormBase
			{
				FiltrerSurContexteCourant = true,
				OnlyCurrentContexte = false,
				DontExecuteQuery = false,
				ExcludeStateList = list
			});
			if (!workflowResponse.Succeeded)
			{
				return new WorkflowResponse<List<ViewModel>>(workflowResponse);
			}
			List<string> excludedPackageStates = this.GetExcludedPackageStateList(workflowContext);
			List<string> includedPackageStates = this.GetIncludedPackageStateList(workflowContext);
            foreach (Package current in workflowResponse.Data)
			{
				if (this.IsMissionPackageValid(current, excludedPackageStates, includedPackageStates, workflowContext))
				{
					string displayText = OrderStateLabels.GetBarcodeOrTypeAndReference(current, false, workflowContext);
					result.Data.Add(new ViewModel(this.AfficherEntete, SourceColisageEnum.Ordre, displayText, current, workflowContext));
				}
			}
			return result;
		}

		private WorkflowResponse<List<ViewModel>> GetFromWaypoints(WorkflowContext workflowContext)
		{
            WorkflowResponse<List<ViewModel>> result = new WorkflowResponse<List<ViewModel>>();
			result.Succeeded = true;
			result.Data = new List<ViewModel>();
			WorkflowResponse<List<WayPoint>> workflowResponse = TrackingFilters.FetchWayPoints(workflowContext, new TrackingFilters.TrackingOptions
			{
                Status = TrackedStatusEnum.Tous,
				OnlyWithWPP = true,
				OnlyTrackedPickup = true
			});
			if (!workflowResponse.Succeeded)
			{
				return new WorkflowResponse<List<ViewModel>>(workflowResponse);
			}
            foreach (WayPoint current in workflowResponse.Data)
			{
				// In announcement mode only announced packages are listed, and waypoints without
				// announcements add nothing. AfficherColisPrevueEnLivraison is ignored in this
				// mode.
				if (this.AfficherLesAnnonces)
				{
					if (!current.AnnouncedPackages.IsCollectionNullOrEmpty<WayPointAnnouncedPackage>())
					{
						this.GetWaypointAnnouncedPackageViewModels(current, result.Data, workflowContext);
					}
				}
				else
				{
					this.GetWaypointPackageViewModels(current, result.Data, workflowContext);
					if (this.AfficherColisPrevueEnLivraison)
					{
						this.GetWaypointPackageToDeliverViewModels(current, result.Data, workflowContext);
					}
				}
			}
			return result;
		}

		private void GetWaypointPackageViewModels(WayPoint wp, ICollection<ViewModel> viewModels, WorkflowContext workflowContext)
		{
			foreach (WayPointPackage current in wp.Packages)
			{
				WayPointPackage wpp = current;
				if (this.IsValidWayPointPackageState(wpp))
				{
					viewModels.Add(new ViewModel(this.AfficherEntete, SourceColisageEnum.PointDePassage, wp, wpp, 1, workflowContext));
				}
			}
		}

		private void GetWaypointAnnouncedPackageViewModels(WayPoint wp, ICollection<ViewModel> viewModels, WorkflowContext workflowContext)
		{
            foreach (WayPointAnnouncedPackage current in wp.AnnouncedPackages)
			{
				WayPointAnnouncedPackage pkg2 = current;
				// With ExclureEnlevement set, an announced package is hidden as soon as any
				// waypoint package shares its barcode, whatever that package's action is.
				if (!this.ExclureEnlevement || !wp.Packages.Any((WayPointPackage item) => item.Barcode == pkg2.Barcode))
				{
					// Delivery and anomaly exclusions only hide an announced package when a
					// matching waypoint package carries that specific flag.
					if (!this.ExclureLivraison || !wp.Packages.Any((WayPointPackage item) => item.Barcode == pkg2.Barcode && (item.Action & WayPointPackage.WayPointPackageActionEnum.Delivery) == WayPointPackage.WayPointPackageActionEnum.Delivery))
					{
						if (!this.ExclureAnomalie || !wp.Packages.Any((WayPointPackage item) => item.Barcode == pkg2.Barcode && (item.Action & WayPointPackage.WayPointPackageActionEnum.Anomaly) == WayPointPackage.WayPointPackageActionEnum.Anomaly))
						{
							viewModels.Add(new ViewModel(this.AfficherEntete, SourceColisageEnum.PointDePassage, wp, pkg2, 1, workflowContext));
						}
					}
				}
			}
		}
		internal override WorkflowStateChangeResult CallControlEvent(ControlEventTypeEnum controlEventType, object parameter, WorkflowContext workflowContext)
		{
			if (controlEventType == ControlEventTypeEnum.Click)
			{
				// Only clicks are handled here. Every other event is passed to the base class.
				return this.DoClick();
			}
			return base.CallControlEvent(controlEventType, parameter, workflowContext);
		}

		protected WorkflowStateChangeResult DoClick()
		{
			FillDataContext fillDataContext = new FillDataContext(this.CreateWorkflowContext())
		    {
		        Sender = this
		    };
		    // RemplirObjetMetierAuClick decides whether the selection is stored before ActionClick
		    // runs. The returned result wraps the same fill context.
		    this.FillAndExecuteFromUserInterface(this.RemplirObjetMetierAuClick, this.ActionClick, fillDataContext);
			return new WorkflowStateChangeResult(fillDataContext);
		}
		internal override IWorkflowResponse FillData(FillDataContext workflowContext)
		{
			if (workflowContext == null)
			{
				throw new ArgumentNullException("fillDataContext");
			}
			// A hidden control never blocks the step and never writes a selection.
			if (!this.ControlVisible)
			{
				return new WorkflowResponse
				{
					Succeeded = true
				};
			}
			// Order matters here. A selection is always stored, even when validity checks are
			// disabled. The mandatory error is shown only when nothing is selected, validation is
			// enabled and ComputedMandatory is true.
			List<PackageViewModel> selectedItems = this.GetSelectedItems();
			if (!selectedItems.IsCollectionNullOrEmpty<PackageViewModel>())
			{
				return this.FillContext(workflowContext, selectedItems);
			}
			if (workflowContext.DisableInputValidity)
			{
				return new WorkflowResponse
				{
					Succeeded = true
				};
			}
			if (!this.ComputedMandatory)
			{
				return new WorkflowResponse
				{
					Succeeded = true
				};
			}
			return ShowDialog.ShowErrorDialog(workflowContext, EmbeddedLocalization.GetTranslation("Please, select a package to continue", workflowContext));
		}

		private IWorkflowResponse FillContext(WorkflowContext workflowContext, List<PackageViewModel> selectedItems)
		{
            // The first selected item's source decides how the whole selection is stored, so a
            // mixed selection is treated entirely by that source.
            switch (selectedItems.SafeFirstItem().Source)
			{
			    case SourceColisageEnum.PointDePassage:
				    return this.FillFromWayPointPackage(workflowContext, selectedItems);
                case SourceColisageEnum.Ordre:
				    return this.FillFromPackageItem(workflowContext, selectedItems);
                default:
				    throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "The SourceColisageEnum value '{0}' is unknown.", new object[]
				    {
					    selectedItems.SafeFirstItem<PackageViewModel>().Source
				    }));
			}
		}

		private IWorkflowResponse FillFromWayPointPackage(WorkflowContext workflowContext, List<PackageViewModel> list)
		{
			// Waypoint selections cannot be written as a context list, so RemplirContexte fails
			// here before the action is even considered.
			if (this.RemplirContexte)
			{
				throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Operation not supported. We can't write the context '{0}' under this context!", new object[]
				{
					ElementMetierEnum.UnColis
				}));
			}
            switch (workflowContext.GetCurrentFrame().ActionARealiser)
			{
			    // With no action the selection is accepted without storing anything.
			    case ActionARealiserEnum.NonDefini:
				    break;
#if OTHER_VERSION // these ActionARealiserEnum members (and SearchTrackedPoints(2 args), AddEntityToPrincipalEntitieRepositoryIfNotNull) are not in this version
			    case ActionARealiserEnum.AnnoncerOrdrePickup:
			    case ActionARealiserEnum.AnnoncerOrdreDelivery:
			    case ActionARealiserEnum.RecupererObjetAnnoncePickup:
				    {
					    IDispatchMobileEntities dispatchMobileEntities = new TorreRix.Engine.RequestAndOperation.DispatchMobile.DispatchMobileEntities(workflowContext.Engine)
					    {
						    WayPointAnnouncedPackages = list.Select(item => item.WayPointAnnouncedPackage).Where(item => item != null).ToList<WayPointAnnouncedPackage>(),
                            WayPointPackages = list.Select(item => item.WayPointPackage).Where(item => item != null).ToList<WayPointPackage>(),
						    WayPoints = list.Select(item => item.WayPoint).Where(item => item != null).ToList<WayPoint>(),
						    BarcodeRaw = (list.TrueForAll(item => item.Barcode == list.SafeFirstItem<PackageViewModel>().Barcode) ? list.SafeFirstItem<PackageViewModel>().Barcode : null),
						    IsPackageBarcode = true,
						    RechercheColisFaite = true,
						    RecherchePointDePassageFaite = true
					    };
					    // References are initialised and tracked points are searched before the
					    // entity is registered and stored, so the stored entity includes those
					    // results.
					    dispatchMobileEntities.InitDefaultReferences(workflowContext);
						TorreRix.Engine.Actions.DispatchMobile.SearchTrackedPointEntities.SearchTrackedPoints(workflowContext, dispatchMobileEntities);
						PackageCapture.AddEntityToPrincipalEntitieRepositoryIfNotNull(dispatchMobileEntities);
						// Store runs before SetEntities. Whether the operation is sent now is
						// governed by the context's SendsOperationsImmediately.
						Frame.AddEntities(workflowContext, dispatchMobileEntities, workflowContext.SendsOperationsImmediately);
                        workflowContext.GetCurrentFrame().SetEntities(dispatchMobileEntities);
				        break;
				    }
#endif
                // Any other action is returned as a failed response with the error inside it
                // rather than thrown.
                default:
				    return new WorkflowResponse
				    {
					    Succeeded = false,
					    Error = new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "The action '{0}' is unknown.", new object[]
					    {
						    workflowContext.GetCurrentFrame().ActionARealiser
					    }))
				    };
			}
			return new WorkflowResponse
			{
				Succeeded = true
			};
		}

		private IWorkflowResponse FillFromPackageItem(WorkflowContext workflowContext, List<PackageViewModel> list)
		{
            switch (workflowContext.GetCurrentFrame().ActionARealiser)
			{
			    case ActionARealiserEnum.NonDefini:
				    break;
			    case ActionARealiserEnum.AjouterColisOrdre:
			    case ActionARealiserEnum.SupprimerColisOrdre:
#if OTHER_VERSION // ConsulterColisOrdre is not in this version's ActionARealiserEnum
			    case ActionARealiserEnum.ConsulterColisOrdre:
#endif
			    case ActionARealiserEnum.ModifierColisOrdre:
				    if (this.RemplirContexte)
				    {
					    // In context mode only package ids are kept. The packages and missions
					    // themselves are not stored.
					    workflowContext.GetCurrentFrame().SetList(ElementMetierEnum.UnColis, list.SafeConvertAll((PackageViewModel item) => item.Package.Id));
				    }
				    else
				    {
					    IDispatchMobileEntities dispatchMobileEntities = new TorreRix.Engine.RequestAndOperation.DispatchMobile.DispatchMobileEntities(workflowContext.Engine)
					    {
						    Packages = list.SafeConvertAll((PackageViewModel item) => item.Package),
						    Missions = list.SafeConvertAll((PackageViewModel item) => item.Mission),
						    BarcodeRaw = (list.TrueForAll((PackageViewModel item) => item.Barcode == list.SafeFirstItem<PackageViewModel>().Barcode) ? list.SafeFirstItem<PackageViewModel>().Barcode : null),
						    IsPackageBarcode = true,
						    RechercheColisFaite = true,
						    RechercheOrdreFaite = true
					    };
						Frame.AddEntities(workflowContext, dispatchMobileEntities, workflowContext.SendsOperationsImmediately);
                        workflowContext.GetCurrentFrame().SetEntities(dispatchMobileEntities);
				    }
				    break;
                default:
				    return new WorkflowResponse
				    {
					    Succeeded = false,
					    Error = new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "The action '{0}' is unknown.", new object[]
					    {
						    workflowContext.GetCurrentFrame().ActionARealiser
					    }))
				    };
			}
			return new WorkflowResponse
			{
				Succeeded = true
			};
		}

		private List<string> GetExcludedPackageStateList(WorkflowContext workflowContext)
		{
			// The state list is tag-resolved and then split. An empty setting produces an empty or
			// null list, which means no filtering.
			return StringExtensions.SplitStrings(WorkflowEngine.ReplaceTagsInternal(workflowContext, this.SaufEtatHistoriqueColis, this.DataSource));
		}

		private List<string> GetIncludedPackageStateList(WorkflowContext workflowContext)
		{
			return StringExtensions.SplitStrings(WorkflowEngine.ReplaceTagsInternal(workflowContext, this.UniquementEtatHistoriqueColis, this.DataSource));
		}

		/// <summary>
		/// Two tables keyed by the same address key: one holds the point to display, the other
		/// holds the packages at that address. The grouping output reads both with the same key.
		/// </summary>
		private class UnHandledPackagesByAddressTable
		{
			private FlowDictionary<string, Point> _addresses;
			private FlowDictionary<string, List<Package>> _packageByAddresses;

			public UnHandledPackagesByAddressTable()
			{
				this.Addresses = new FlowDictionary<string, Point>();
				this.PackageByAddresses = new FlowDictionary<string, List<Package>>();
			}

			public FlowDictionary<string, Point> Addresses
			{
				get { return this._addresses; }
				private set { this._addresses = value; }
			}

			public FlowDictionary<string, List<Package>> PackageByAddresses
			{
				get { return this._packageByAddresses; }
				private set { this._packageByAddresses = value; }
			}
		}
	}
}
