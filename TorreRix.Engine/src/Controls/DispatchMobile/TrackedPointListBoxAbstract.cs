/*
 * Builds the list of tracked waypoints shown by a dispatch list control, and writes the user's
 * chosen entry into the current workflow frame. GetListToDisplay calls StaticGetListToDisplay,
 * which fetches waypoints through TrackingFilters using Etat and UseContext. It then removes
 * entries with the display filters, merges waypoints whose group hash matches, and wraps each
 * group in a ViewModel kept in ViewModels. On fill, the derived class supplies the selection
 * through GetSelectedWaypoint. FillContextFromWaypoints checks that selection against
 * EtatSelectionnable, then stores waypoint ids, mission ids and any shared address or code in the
 * frame. DoClick runs that fill step, when RemplirObjetMetierAuClick is set, before the OnClick
 * action.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using TorreRix.Engine.Actions;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Enumerations;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.Web;
using TorreRix.Engine.Warnings;
using Newtonsoft.Json;

namespace TorreRix.Engine.Controls.DispatchMobile
{
    public abstract partial class TrackedPointListBoxAbstract : FlowControl, ISlidableControl, ISizableControl, ITrackedPointListControl, IGraphicalListInput, IOptionalValueControl, TorreRix.Engine.Interfaces.Controls.IHeightControl, TorreRix.Engine.Interfaces.Controls.IClickable
    {
        #region Private attributes

        /// <summary>
        /// Holds the list most recently built by GetListToDisplay; each item is a ViewModel
        /// wrapping one group of waypoints.
        /// </summary>
        private IList _viewModels;
        private string _dataSourcePathOnClick;
        private bool _hideOptionalUntrackedPoint = true;
        private bool _remplirObjetMetierAuClick;
        /// <summary>
        /// Raw setting that may contain tags; it is only read through ComputedMandatory, which
        /// evaluates it on each access.
        /// </summary>
        private string _mandatory;
        private bool _useContext = true;
        private bool _showScrollbar;
        private string _onClick;
        private string _onDoubleClick;
        private string _actionPointDejaTracke;
        private string _actionPointNonTracke;
        /// <summary>
        /// Tracked status used when fetching the waypoints to display, unlike _etatSelectionnable,
        /// which is only checked once a selection is filled.
        /// </summary>
        private TrackedStatusEnum _etat = TrackedStatusEnum.Tous;
        private TrackedStatusEnum _etatSelectionnable = TrackedStatusEnum.Tous;
        private string _excludedPickupAddressIds;
        private string _excludedDeliveryAddressIds;
        /// <summary>
        /// Flag set read by the grouping methods; the value Aucun turns grouping off, so every
        /// waypoint gets its own entry.
        /// </summary>
        private WaypointFieldsGroupEnum _groupTrackedPointBy = WaypointFieldsGroupEnum.Aucun;
        private string _groupTrackedPointExceptForCustomers;
        private string _groupTrackedPointOnlyForCustomers;
        /// <summary>
        /// Raw height strings; ComputedFixedHeight and ComputedHeightPercent evaluate them through
        /// tag replacement on each read.
        /// </summary>
        private string _fixedHeight;
        private string _heightPercent;
        private bool _autoHeight;

        #endregion

        #region Miscellaneous

        /// <inheritdoc />
        protected abstract ViewModel GetSelectedWaypoint();

        #endregion

        #region Constructors and destructor

        /// <summary>
        /// Reassigns the same defaults as the field initializers and the DefaultValue attributes;
        /// keep all three in step, because XmlSerializer omits values equal to DefaultValue and
        /// then relies on the new object already holding them.
        /// </summary>
        protected TrackedPointListBoxAbstract()
        {
            UseContext = true;
            Etat = TrackedStatusEnum.Tous;
            EtatSelectionnable = TrackedStatusEnum.Tous;
            HideOptionalUntrackedPoint = true;
            GroupTrackedPointBy = WaypointFieldsGroupEnum.Aucun;
        }
        #endregion

        #region Interactivity

        /// <summary>
        /// Only Click is handled here; every other event type, double click included, goes to the
        /// base control.
        /// </summary>
        internal override WorkflowStateChangeResult CallControlEvent(ControlEventTypeEnum controlEventType, object parameter, WorkflowContext workflowContext)
        {
            switch (controlEventType)
            {
                case ControlEventTypeEnum.Click:
                    return DoClick();
                default:
                    return base.CallControlEvent(controlEventType, parameter, workflowContext);
            }
        }

        /// <inheritdoc />
        public WorkflowStateChangeResult DoClick()
        {
            // The fill context wraps a fresh workflow context with this control as Sender; the
            // returned result carries it so the caller sees any state the fill or action changed.
            FillDataContext workflowContext = new FillDataContext(CreateWorkflowContext()) { Sender = this };
            // RemplirObjetMetierAuClick decides whether the fill step runs before the OnClick
            // action; the data source is narrowed by DataSourcePathOnClick when that is set.
            FillAndExecuteFromUserInterface(RemplirObjetMetierAuClick, OnClick, workflowContext, GetDataSourceOnClick(workflowContext));
            return new WorkflowStateChangeResult(workflowContext);
        }

        /// <inheritdoc />
        public WorkflowStateChangeResult DoDoubleClick()
        {
            // Always throws, so this control offers no double-click behaviour even though
            // OnDoubleClick can be stored.
            throw new NotSupportedException();
        }

        #endregion

        #region FillData

        /// <inheritdoc />
        internal override IWorkflowResponse FillData(FillDataContext workflowContext, IList viewModels)
        {
            // Only the first item is used and any others are ignored; a null or empty list, or a
            // first item that is not a ViewModel, gives a null selection.
            ViewModel current = viewModels.IsListNullOrEmpty() ? null : viewModels[0] as ViewModel;
            // With DisableInputValidity set, a missing mandatory selection is not rejected and
            // goes on to FillContextFromWaypoints, which then clears the WayPointId list.
            if (ComputedMandatory && current == null && !workflowContext.DisableInputValidity)
            {
                return ShowDialog.ShowErrorDialog(workflowContext, EmbeddedLocalization.GetTranslation("MS00207", workflowContext));
            }
            // EtatSelectionnable, not Etat, drives the check, so a list may display points that
            // cannot be selected.
            return FillContextFromWaypoints(workflowContext, new FillContextFromWaypointsParameters()
            {
                WayPoints = current == null ? null : current.LinkedWaypoints,
                TrackedStatus = EtatSelectionnable,
                UntrackedPointAction = ActionPointNonTracke,
                PointAlreadyTrackedAction = ActionPointDejaTracke
            });
        }

        /// <inheritdoc />
        internal override IWorkflowResponse FillData(FillDataContext workflowContext)
        {
            // A hidden control succeeds without writing to the frame, so values stored by an
            // earlier fill stay in place.
            if (!ControlVisible)
            {
                return new WorkflowResponse() { Succeeded = true };
            }
            // Any exception thrown by the derived GetSelectedWaypoint is turned into a failed
            // response, and that response is returned here unchanged.
            WorkflowResponse<ViewModel> selectedWaypointResponse = InternalGetSelectedWaypoint(workflowContext);
            if (selectedWaypointResponse.ReturnThisResponseToCaller)
            {
                return selectedWaypointResponse;
            }
            else
            {
                // A null selection becomes a one-item list holding null, which the overload above
                // treats the same as no selection.
                return FillData(workflowContext, new List<ViewModel>() { selectedWaypointResponse.Data });
            }
        }

        /// <summary>
        /// Applies the display filter.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="points">The points.</param>
        /// <param name="workflowContext">The workflowContext.</param>
        private static void ApplyDisplayFilter(ITrackedPointListControl control, List<WayPoint> points, WorkflowContext workflowContext)
        {
            // Removes null entries and optional waypoints that have no
            // DriverBeginningTransitUtcDate, working in place on the fetched list.
            if (control.HideOptionalUntrackedPoint)
            {
                ApplyPredicateDisplayFilter(points, item => item == null || (item.IsOptional && !item.Details.DriverBeginningTransitUtcDate.HasValue), "HideOptionalUntrackedPoint", workflowContext);
            }
            // Ids are separated by '¤' and a null setting counts as empty; for example "12¤40"
            // removes every pickup whose address id is 12 or 40, while deliveries at those
            // addresses stay.
            var pickupAddressesIds = StringExtensions.SplitToInts(control.ExcludedPickupAddressIds ?? string.Empty, '¤', workflowContext);
            if (!pickupAddressesIds.IsCollectionNullOrEmpty())
            {
                ApplyPredicateDisplayFilter(points, item => item.Identity.Kind == WayPointIdentity.WayPointKindEnum.Pickup && pickupAddressesIds.Contains(item.WayPointAddress.AddressId), "ExcludedPickupAddressIds", workflowContext);
            }
            var deliveryAddressesIds = StringExtensions.SplitToInts(control.ExcludedDeliveryAddressIds ?? string.Empty, '¤', workflowContext);
            if (!deliveryAddressesIds.IsCollectionNullOrEmpty())
            {
                // Same exclusion for deliveries; these filters run before grouping, so a removed
                // point never joins or shapes a group.
                ApplyPredicateDisplayFilter(points, item => item.Identity.Kind == WayPointIdentity.WayPointKindEnum.Delivery && deliveryAddressesIds.Contains(item.WayPointAddress.AddressId), "ExcludedDeliveryAddressIds", workflowContext);
            }
        }

        /// <summary>
        /// Applies the predicate display filter.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <param name="filter">The filter.</param>
        /// <param name="filterName">Name of the filter.</param>
        /// <param name="workflowContext">The workflowContext.</param>
        private static void ApplyPredicateDisplayFilter(List<WayPoint> points, Predicate<WayPoint> filter, string filterName, WorkflowContext workflowContext)
        {
            // RemoveAll returns the number removed, so the earlier count is rebuilt as current
            // count plus removed: 10 points with 3 removed logs "/ 10 puis 7".
            int expectedRemove = points.RemoveAll(filter);
            if (expectedRemove > 0)
            {
                // The log line is only written when DebuggerContexte is on in the engine's
                // diagnostic options, and only when something was actually removed.
                if (workflowContext.Engine.Options.Diagnostic.DebuggerContexte)
                {
                    LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, "Filtre d'affichage : {0} / {1} puis {2} éléments", filterName, points.SafeListCount() + expectedRemove, points.SafeListCount()), workflowContext);
                }
            }
        }

        internal static WorkflowResponse<List<ViewModel>> StaticGetListToDisplay(WorkflowContext workflowContext, ITrackedPointListControl control, TrackedStatusEnum state)
        {
            // The fetch always runs as mandatory; the tracked status comes from the caller and the
            // context flag from the control.
            TrackingFilters.TrackingOptions options = new TrackingFilters.TrackingOptions();
            options.SetTrackedStatus(state);
            options.SetUseContext(control.UseContext);
            options.SetMandatory(true);
            WorkflowResponse<List<WayPoint>> wayPointsResponse = TrackingFilters.FetchWayPoints(workflowContext, options);
            if (!wayPointsResponse.Succeeded)
            {
                // The typed response is built from the failed fetch response, so its failure is
                // passed on instead of a partial list.
                return new WorkflowResponse<List<ViewModel>>(wayPointsResponse);
            }
            ApplyDisplayFilter(control, wayPointsResponse.Data, workflowContext);
            WorkflowResponse<List<ViewModel>> returnValue = new WorkflowResponse<List<ViewModel>>()
            {
                Succeeded = true,
                Data = new List<ViewModel>()
            };
            // Groups keep the order in which their first waypoint was met; each ViewModel gets the
            // whole group plus its first waypoint.
            foreach (WaypointGroup group in GroupWaypoints(workflowContext, control, wayPointsResponse.Data))
            {
                returnValue.Data.Add(new ViewModel(group.LinkedWaypoints, group.LinkedWaypoints.SafeFirstItem(), workflowContext));
            }
            // Flags are set once over the whole list after every ViewModel exists.
            ViewModelBase.SetViewModelsFlags(workflowContext, returnValue.Data);
            return returnValue;
        }
        #endregion

        #region ListToDisplay

        /// <inheritdoc />
        [XmlIgnore]
        [JsonIgnore]
        public IList ViewModels
        {
            get { return _viewModels; }
            private set { _viewModels = value; }
        }

        /// <summary>
        /// Gets the list to display.
        /// </summary>
        /// <param name="workflowContext">The workflowContext.</param>
        /// <returns>The response holding the view models to display.</returns>
        protected WorkflowResponse<List<ViewModel>> GetListToDisplay(WorkflowContext workflowContext)
        {
            if (workflowContext == null)
            {
                // Checked before fetching so that a missing context fails at once, not inside
                // TrackingFilters.
                throw new ArgumentNullException("workflowContext");
            }
            WorkflowResponse<List<ViewModel>> result = StaticGetListToDisplay(workflowContext, this, _etat);
            // ViewModels takes result.Data whatever the outcome, so a failed fetch also replaces
            // the previously displayed list.
            ViewModels = result.Data;
            return result;
        }
        #endregion

        #region Right panel

        internal static IWorkflowResponse FillContextFromWaypoints(WorkflowContext workflowContext, FillContextFromWaypointsParameters parameters)
        {
            // With no waypoints, WayPointId is reset to an empty list while FiltreIdOm, IdAdresse
            // and CodeORM keep whatever they held before.
            if (parameters.WayPoints.IsCollectionNullOrEmpty())
            {
                workflowContext.GetCurrentFrame().SetList<int>(ElementMetierEnum.WayPointId, new List<int>());
                return new WorkflowResponse() { Succeeded = true };
            }
            // The state check runs before any write, so a rejected selection leaves the frame as
            // it was.
            IWorkflowResponse checkResult = CheckWaypointState(parameters.WayPoints, parameters.TrackedStatus, parameters.UntrackedPointAction, parameters.PointAlreadyTrackedAction, workflowContext);
            if (checkResult.ReturnThisResponseToCaller)
            {
                return checkResult;
            }
            // WayPointId and FiltreIdOm are parallel lists in WayPoints order; mission ids may
            // repeat when several waypoints share a mission.
            workflowContext.GetCurrentFrame().SetList<int>(ElementMetierEnum.WayPointId, parameters.WayPoints.SafeConvertAll(item => item.WayPointId));
            workflowContext.GetCurrentFrame().SetList<int>(ElementMetierEnum.FiltreIdOm, parameters.WayPoints.SafeConvertAll(item => item.Identity.MissionId));
            WayPoint firstWayPoint = parameters.WayPoints.SafeFirstItem();
            // IdAdresse is written only when every waypoint shares the first one's address id: ids
            // 5 and 5 store 5, while 5 and 7 store nothing and keep the previous value.
            if (parameters.WayPoints.TrueForAll(item => item.WayPointAddress.AddressId == firstWayPoint.WayPointAddress.AddressId))
            {
                workflowContext.GetCurrentFrame().SetStructValue<int>(ElementMetierEnum.IdAdresse, parameters.WayPoints.SafeFirstItem().WayPointAddress.AddressId);
            }
            // CodeORM follows the same rule, set only when every waypoint carries the same code as
            // the first.
            if (parameters.WayPoints.TrueForAll(item => item.Identity.MutualizedRegularOrderCode == firstWayPoint.Identity.MutualizedRegularOrderCode))
            {
                workflowContext.GetCurrentFrame().SetText(ElementMetierEnum.CodeORM, firstWayPoint.Identity.MutualizedRegularOrderCode);
            }
            return new WorkflowResponse() { Succeeded = true };
        }

        /// <summary>
        /// Checks the waypoint state.
        /// </summary>
        /// <param name="wayPoints">The way points.</param>
        /// <param name="etatSelectionnable">The etat selectionnable.</param>
        /// <param name="actionPointNonTracke">The action point non tracke.</param>
        /// <param name="actionPointDejaTracke">The action point deja tracke.</param>
        /// <param name="workflowContext">The workflow context.</param>
        private static IWorkflowResponse CheckWaypointState(ICollection<WayPoint> wayPoints, TrackedStatusEnum etatSelectionnable, string actionPointNonTracke, string actionPointDejaTracke, WorkflowContext workflowContext)
        {
            // With Tracke, one waypoint lacking DriverBeginningTransitUtcDate rejects the whole
            // selection, not just that point.
            if (etatSelectionnable == TrackedStatusEnum.Tracke && wayPoints.Any(wayPoint => !wayPoint.Details.DriverBeginningTransitUtcDate.HasValue))
            {
                if (!actionPointNonTracke.IsNullOrWhiteSpace())
                {
                    // The configured action runs first; if its response must go back to the caller
                    // it replaces the user error, otherwise the error below is still returned.
                    IWorkflowResponse response = WorkflowEngine.Exec(actionPointNonTracke, workflowContext);
                    if (response.ReturnThisResponseToCaller)
                    {
                        return response;
                    }
                }
                else
                {
                    // Without a configured action, only the invalid sound is played before the
                    // same user error.
                    WorkflowEngine.PlatformSpecific.PlayInvalidSound(workflowContext);
                }
                return new WorkflowResponse()
                {
                    Succeeded = false,
                    IsUserError = true,
                    UserFriendlyErrorMessage = "${DispatchMobileMessages.DisplayOnlyTrackedPointsMessage}"
                };
            }
            // Mirror of the check above: with NonTracke, any waypoint that already has the date
            // rejects the selection; other statuses skip both checks.
            if (etatSelectionnable == TrackedStatusEnum.NonTracke && wayPoints.Any(wayPoint => wayPoint.Details.DriverBeginningTransitUtcDate.HasValue))
            {
                if (!actionPointDejaTracke.IsNullOrWhiteSpace())
                {
                    IWorkflowResponse response = WorkflowEngine.Exec(actionPointDejaTracke, workflowContext);
                    if (response.ReturnThisResponseToCaller)
                    {
                        return response;
                    }
                }
                else
                {
                    WorkflowEngine.PlatformSpecific.PlayInvalidSound(workflowContext);
                }
                return new WorkflowResponse()
                {
                    Succeeded = false,
                    IsUserError = true,
                    UserFriendlyErrorMessage = "${DispatchMobileMessages.DontTreatAlreadyTrackedPoints}"
                };
            }
            // Reached for any selectable status other than Tracke and NonTracke, or when every
            // waypoint satisfies the chosen one.
            return new WorkflowResponse() { Succeeded = true };
        }
        #endregion

        #region Parameters
        /// <inheritdoc />
        [XmlAttribute]
        [DefaultValue(true)]
        public bool HideOptionalUntrackedPoint
        {
            get
            {
                return _hideOptionalUntrackedPoint;
            }
            set
            {
                _hideOptionalUntrackedPoint = value;
            }
        }
        /// <inheritdoc />
        [XmlAttribute]
        [DefaultValue(false)]
        public bool RemplirObjetMetierAuClick
        {
            get
            {
                return _remplirObjetMetierAuClick;
            }
            set
            {
                _remplirObjetMetierAuClick = value;
            }
        }
        /// <inheritdoc />
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string Mandatory
        {
            get { return _mandatory; }
            set { _mandatory = value; }
        }
        /// <inheritdoc />
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMandatory()
        {
            // Mandatory is written only when it holds something other than blank or
            // Constants.ExtendedTrue, so those two values are left out of the serialized form.
            return !Mandatory.IsNullOrWhiteSpace() && Mandatory != Constants.ExtendedTrue;
        }
        /// <inheritdoc />
        [XmlIgnore]
        [JsonIgnore]
        public bool ComputedMandatory
        {
            get
            {
                // Without an Engine the raw string is parsed as is; otherwise tags are replaced
                // against DataSource first, and true is passed as the second argument to
                // FlowBoolean.FromString. Each read builds a new workflow context.
                return FlowBoolean.FromString((Engine == null) ? Mandatory : WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), Mandatory, DataSource), true);
            }
        }
        /// <inheritdoc />
        [XmlAttribute]
        [DefaultValue(true)]
        public bool UseContext
        {
            get
            {
                return _useContext;
            }
            set
            {
                _useContext = value;
            }
        }
        /// <inheritdoc />
        [XmlAttribute]
        [DefaultValue(false)]
        public bool ShowScrollbar
        {
            get
            {
                return _showScrollbar;
            }
            set
            {
                _showScrollbar = value;
            }
        }
        /// <inheritdoc />
        [XmlAttribute]
        public string OnClick
        {
            get
            {
                return _onClick;
            }
            set
            {
                _onClick = value;
            }
        }
        /// <inheritdoc />
        [XmlIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string OnDoubleClick
        {
            get
            {
                return _onDoubleClick;
            }
            set
            {
                _onDoubleClick = value;
            }
        }
        /// <summary>
        /// Chemin de la source de données utilisée lors du clic.
        /// </summary>
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string DataSourcePathOnClick
        {
            get { return _dataSourcePathOnClick; }
            set { _dataSourcePathOnClick = value; }
        }
        /// <summary>
        /// Returns DataSource itself unless a path is set, in which case the path is resolved
        /// against DataSource through DelimiterTables.
        /// </summary>
        private object GetDataSourceOnClick(WorkflowContext workflowContext)
        {
            if (!DataSourcePathOnClick.IsNullOrWhiteSpace())
            {
                return DelimiterTables.ResolvePath(DataSource, DataSourcePathOnClick, workflowContext);
            }
            return DataSource;
        }
        /// <summary>
        /// Action exécutée lorsqu'un point déjà traqué est sélectionné.
        /// </summary>
        /// <value>The action point deja tracke.</value>
        [XmlAttribute]
        public string ActionPointDejaTracke
        {
            get { return _actionPointDejaTracke; }
            set { _actionPointDejaTracke = value; }
        }

        /// <summary>
        /// Gets or sets the action point non tracke.
        /// </summary>
        /// <value>The action point non tracke.</value>
        [XmlAttribute]
        public string ActionPointNonTracke
        {
            get { return _actionPointNonTracke; }
            set { _actionPointNonTracke = value; }
        }

        /// <summary>
        /// Gets or sets the etat.
        /// </summary>
        /// <value>The etat.</value>
        [XmlAttribute]
        [DefaultValue(TrackedStatusEnum.Tous)]
        public TrackedStatusEnum Etat
        {
            get { return _etat; }
            set { _etat = value; }
        }

        /// <summary>
        /// Gets or sets the etat selectionnable.
        /// </summary>
        /// <value>The etat selectionnable.</value>
        [DefaultValue(TrackedStatusEnum.Tous)]
        [XmlAttribute]
        public TrackedStatusEnum EtatSelectionnable
        {
            get { return _etatSelectionnable; }
            set { _etatSelectionnable = value; }
        }

        /// <summary>
        /// Gets or sets the excluded pickup address ids.
        /// </summary>
        /// <value>The excluded pickup address ids.</value>
        [XmlAttribute]
        public string ExcludedPickupAddressIds
        {
            get { return _excludedPickupAddressIds; }
            set { _excludedPickupAddressIds = value; }
        }

        /// <summary>
        /// Gets or sets the excluded delivery address ids.
        /// </summary>
        /// <value>The excluded delivery address ids.</value>
        [XmlAttribute]
        public string ExcludedDeliveryAddressIds
        {
            get { return _excludedDeliveryAddressIds; }
            set { _excludedDeliveryAddressIds = value; }
        }

        /// <summary>
        /// Gets or sets the group tracked point by.
        /// </summary>
        /// <value>The group tracked point by.</value>
        [XmlAttribute]
        [DefaultValue(WaypointFieldsGroupEnum.Aucun)]
        public WaypointFieldsGroupEnum GroupTrackedPointBy
        {
            get { return _groupTrackedPointBy; }
            set { _groupTrackedPointBy = value; }
        }

        /// <summary>
        /// Gets or sets the group tracked point except for customer.
        /// </summary>
        /// <value>The group tracked point except for customer.</value>
        [XmlAttribute]
        public string GroupTrackedPointExceptForCustomers
        {
            get { return _groupTrackedPointExceptForCustomers; }
            set { _groupTrackedPointExceptForCustomers = value; }
        }

        /// <summary>
        /// Gets or sets the group tracked point only for customer.
        /// </summary>
        /// <value>The group tracked point only for customer.</value>
        [XmlAttribute]
        public string GroupTrackedPointOnlyForCustomers
        {
            get { return _groupTrackedPointOnlyForCustomers; }
            set { _groupTrackedPointOnlyForCustomers = value; }
        }

        /// <inheritdoc />
        [XmlIgnore]
        [JsonIgnore]
        public ElementMetierEnum BusinessObject
        {
            get
            {
                // Fixed to WayPointId, the same frame key that FillContextFromWaypoints fills with
                // the selected ids.
                return ElementMetierEnum.WayPointId;
            }
        }
        #endregion

        #region Fields

        /// <summary>
        /// Gets or sets the fixed height.
        /// </summary>
        /// <value>The fixed height.</value>
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string FixedHeight
        {
            get
            {
                return _fixedHeight;
            }
            set
            {
                _fixedHeight = value;
            }
        }

        /// <summary>
        /// Gets the height of the computed fixed.
        /// </summary>
        /// <value>The height of the computed fixed.</value>
        [JsonIgnore]
        [XmlIgnore]
        public int? ComputedFixedHeight
        {
            get
            {
                // The tag-replaced string is converted through FlowNumeric to a nullable int,
                // recomputed with a new context on every read.
                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), FixedHeight, DataSource);
            }
        }

        /// <inheritdoc />
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string HeightPercent
        {
            get { return _heightPercent; }
            set { _heightPercent = value; }
        }

        /// <inheritdoc />
        [XmlIgnore]
        [JsonIgnore]
        public int? ComputedHeightPercent
        {
            get
            {
                // Evaluated like ComputedFixedHeight, from the HeightPercent string with
                // DataSource as the tag source.
                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), HeightPercent, DataSource);
            }
        }

        /// <inheritdoc />
        [XmlIgnore]
        [JsonIgnore]
        public bool AutoHeight
        {
            get
            {
                return _autoHeight;
            }
            set
            {
                _autoHeight = value;
            }
        }
        #endregion
        #region WayPoint grouping

        /// <summary>
        /// Groups the waypoints.
        /// </summary>
        /// <param name="workflowContext">The workflow context.</param>
        /// <param name="control">The control.</param>
        /// <param name="list">The list.</param>
        internal static List<WaypointGroup> GroupWaypoints(WorkflowContext workflowContext, ITrackedPointListControl control, IEnumerable<WayPoint> list)
        {
            // Each waypoint is compared against the groups built so far by a linear search, so the
            // cost grows with points times groups.
            var groups = new List<WaypointGroup>();
            foreach (var wayPoint in list)
            {
                // With grouping off, each waypoint forms its own group and Hash stays null.
                if (control.GroupTrackedPointBy == WaypointFieldsGroupEnum.Aucun)
                {
                    groups.Add(new WaypointGroup { LinkedWaypoints = new List<WayPoint> { wayPoint } });
                    continue;
                }
                string hash = ComputeGroupHash(workflowContext, control, wayPoint);
                // A null or blank hash, as produced for a customer excluded from grouping, never
                // looks for a match, so that waypoint always stands alone.
                if (!hash.IsNullOrWhiteSpace())
                {
                    var existingGroup = groups.FirstOrDefault(group => group.Hash == hash);
                    if (existingGroup != null)
                    {
                        existingGroup.LinkedWaypoints.Add(wayPoint);
                        continue;
                    }
                }
                // The new group keeps its hash so later waypoints with an equal hash join it.
                groups.Add(new WaypointGroup { Hash = hash, LinkedWaypoints = new List<WayPoint> { wayPoint } });
            }
            return groups;
        }

        private static IEnumerable<string> GetCustomersToExcludeForGrouping(WorkflowContext workflowContext, ITrackedPointListControl control)
        {
            // Tag replacement runs with no data source, then the result is split on '¤' into
            // customer codes.
            return WorkflowEngine.ReplaceTagsInternal(workflowContext, control.GroupTrackedPointExceptForCustomers, null).SplitStrings('¤', true, false);
        }

        private static IEnumerable<string> GetCustomersToGroupOn(WorkflowContext workflowContext, ITrackedPointListControl control)
        {
            // Built the same way from GroupTrackedPointOnlyForCustomers; ComputeGroupHash calls it
            // only when that setting is not blank.
            return WorkflowEngine.ReplaceTagsInternal(workflowContext, control.GroupTrackedPointOnlyForCustomers, null).SplitStrings('¤', true, false);
        }

        private static void ComputePickupPointHash(ITrackedPointListControl control, WayPoint display, StringBuilder hash)
        {
            // With PointEnlevement set, every pickup adds the same "Enlevement" line and so merges
            // regardless of id. Other kinds add an empty line when PointLivraison is also set,
            // leaving the delivery rule to decide; otherwise they add their own WayPointId, which
            // keeps each one apart. Example: with only PointEnlevement, deliveries 8 and 9 get "8"
            // and "9" and stay separate.
            if ((control.GroupTrackedPointBy & WaypointFieldsGroupEnum.PointEnlevement) != 0)
            {
                if (display.Identity.Kind == WayPointIdentity.WayPointKindEnum.Pickup)
                {
                    hash.AppendLine("Enlevement");
                }
                else if ((control.GroupTrackedPointBy & WaypointFieldsGroupEnum.PointLivraison) != 0)
                {
                    hash.AppendLine();
                }
                else
                {
                    hash.AppendLine(display.WayPointId.ToString(CultureInfo.InvariantCulture));
                }
            }
        }

        private static void ComputeDeliveryPointHash(ITrackedPointListControl control, WayPoint display, StringBuilder hash)
        {
            // Mirror of the pickup rule; with both flags set, a pickup contributes "Enlevement"
            // plus an empty line and a delivery an empty line plus "Livraison", so pickups merge
            // together and deliveries merge together, but the two never mix.
            if ((control.GroupTrackedPointBy & WaypointFieldsGroupEnum.PointLivraison) != 0)
            {
                if (display.Identity.Kind == WayPointIdentity.WayPointKindEnum.Delivery)
                {
                    hash.AppendLine("Livraison");
                }
                else if ((control.GroupTrackedPointBy & WaypointFieldsGroupEnum.PointEnlevement) != 0)
                {
                    hash.AppendLine();
                }
                else
                {
                    hash.AppendLine(display.WayPointId.ToString(CultureInfo.InvariantCulture));
                }
            }
        }

        private static void ComputeAddressHash(ITrackedPointListControl control, WayPoint display, StringBuilder hash)
        {
            // Each selected field adds one lowercased line, so values differing only in case
            // merge; unselected fields add nothing, and the whole string is compared at once.
            if ((control.GroupTrackedPointBy & WaypointFieldsGroupEnum.Nom) != 0)
            {
                hash.AppendLine(display.WayPointAddress.Name.SafeToLower());
            }
            if ((control.GroupTrackedPointBy & WaypointFieldsGroupEnum.Ville) != 0)
            {
                // Ville joins zip code, city and country with '¤' on one line, so all three must
                // match for waypoints to merge.
                hash.AppendLine(ParsingTools.JoinWithSeparator('¤', new object[] { display.WayPointAddress.ZipCode.SafeToLower(), display.WayPointAddress.City.SafeToLower(), display.WayPointAddress.Country.SafeToLower() }));
            }
            if ((control.GroupTrackedPointBy & WaypointFieldsGroupEnum.Adresse1) != 0)
            {
                hash.AppendLine(display.WayPointAddress.AddressLine1.SafeToLower());
            }
            if ((control.GroupTrackedPointBy & WaypointFieldsGroupEnum.Adresse2) != 0)
            {
                hash.AppendLine(display.WayPointAddress.AddressLine2.SafeToLower());
            }
            if ((control.GroupTrackedPointBy & WaypointFieldsGroupEnum.Rue) != 0)
            {
                hash.AppendLine(display.WayPointAddress.Street.SafeToLower());
            }
            if ((control.GroupTrackedPointBy & WaypointFieldsGroupEnum.IdAdresse) != 0)
            {
                // The address id is written in invariant culture, with an empty line when the
                // waypoint has no address.
                hash.AppendLine(display.WayPointAddress == null ? string.Empty : display.WayPointAddress.AddressId.ToString(CultureInfo.InvariantCulture));
            }
        }

        private static string ComputeGroupHash(WorkflowContext workflowContext, ITrackedPointListControl control, WayPoint display)
        {
            if (control.GroupTrackedPointBy == WaypointFieldsGroupEnum.Aucun)
            {
                return null;
            }
            // When an only-for list is set, a customer outside it gets a null hash and therefore
            // stays ungrouped.
            if (!control.GroupTrackedPointOnlyForCustomers.IsNullOrWhiteSpace() && !GetCustomersToGroupOn(workflowContext, control).SafeContains(display.Identity.CustomerCode, true))
            {
                return null;
            }
            // When an except list is set, a customer listed there also gets a null hash.
            if (!control.GroupTrackedPointExceptForCustomers.IsNullOrWhiteSpace() && GetCustomersToExcludeForGrouping(workflowContext, control).SafeContains(display.Identity.CustomerCode, true))
            {
                return null;
            }
            // The builder comes from a shared pool; the string is taken before the finally block
            // returns it, so the builder must not be used after that point.
            StringBuilder sb = StringBuilderPool.Shared.Get();
            try
            {
                if ((control.GroupTrackedPointBy & WaypointFieldsGroupEnum.CodeClient) != 0)
                {
                    // The customer code opens the hash when CodeClient is set; the lines that
                    // follow are appended in a fixed order, so equal settings always give
                    // comparable strings.
                    sb.AppendLine(display.Identity.CustomerCode);
                }
                if ((control.GroupTrackedPointBy & WaypointFieldsGroupEnum.DateHeurePrevue) != 0)
                {
                    // The scheduled date is formatted with FullDateAndTimeFormat in the French
                    // culture, so waypoints merge only when that formatted text matches exactly.
                    sb.AppendLine(display.ScheduledUtcDate.ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo));
                }
                ComputePickupPointHash(control, display, sb);
                ComputeDeliveryPointHash(control, display, sb);
                ComputeAddressHash(control, display, sb);
                if ((control.GroupTrackedPointBy & WaypointFieldsGroupEnum.ConditionHorairePrevue) != 0)
                {
                    // The scheduled time condition is added in the form produced by
                    // MissionHistoryQueries.FormatCondition.
                    sb.AppendLine(MissionHistoryQueries.FormatCondition(display.ScheduledDateCondition));
                }
                return sb.ToString();
            }
            finally
            {
                StringBuilderPool.Shared.Return(sb);
            }
        }

        /// <summary>
        /// One display entry; Hash is null for waypoints that were not grouped, and LinkedWaypoints
        /// always holds at least the waypoint that created the group.
        /// </summary>
        internal class WaypointGroup
        {
            /// <summary>
            /// Gets or sets the hash.
            /// </summary>
            /// <value>The hash.</value>
            public string Hash { get; set; }

            /// <summary>
            /// Gets or sets the linked waypoints.
            /// </summary>
            /// <value>The linked waypoints.</value>
            public List<WayPoint> LinkedWaypoints { get; set; }
        }

        #endregion

        /// <summary>
        /// Any exception from the derived GetSelectedWaypoint is logged as a warning and turned
        /// into a failed response that reloads the current form and stops the user interface.
        /// </summary>
        private WorkflowResponse<ViewModel> InternalGetSelectedWaypoint(WorkflowContext workflowContext)
        {
            try
            {
                return new WorkflowResponse<ViewModel>()
                {
                    Succeeded = true,
                    Data = GetSelectedWaypoint()
                };
            }
            catch (Exception ex)
            {
                LoggingTools.LogWarn("Impossible de retrouver le point traqué en cours", ex, workflowContext);
                return new WorkflowResponse<ViewModel>()
                {
                    Succeeded = false,
                    ReloadCurrentForm = true,
                    StopUserInterface = true
                };
            }
        }

        #region Nested type: FillContextFromWaypointsParameters

        /// <summary>
        /// Class FillContextFromWaypointsParameters.
        /// </summary>
        internal class FillContextFromWaypointsParameters
        {
            /// <summary>
            /// Gets or sets the way points.
            /// </summary>
            /// <value>The way points.</value>
            public List<WayPoint> WayPoints { get; set; }

            /// <summary>
            /// Gets or sets the selectable tracked status.
            /// </summary>
            /// <value>The tracked status.</value>
            public TrackedStatusEnum TrackedStatus { get; set; }

            /// <summary>
            /// Gets or sets the action executed for an untracked point.
            /// </summary>
            /// <value>The untracked point action.</value>
            public string UntrackedPointAction { get; set; }

            /// <summary>
            /// Gets or sets the action executed for an already tracked point.
            /// </summary>
            /// <value>The already tracked point action.</value>
            public string PointAlreadyTrackedAction { get; set; }
        }

        #endregion
    }
}
