/*
 * Shows transport missions and tracked waypoints in one list and turns the user's selection into
 * workflow context. GetListToDisplay builds the list from two sources: tracked points filtered by
 * EtatTracking, and transport missions from DataSource. It merges and sorts them, caps the result
 * at DisplayLimit, flags the items and keeps them in ViewModels. FillData reads the selection from
 * the subclass's GetSelectedObject, enforces the mandatory rule, fills context from the item's
 * linked waypoints and records its mission. A click event runs either the order action or the
 * passage action, depending on the boolean passed with it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TorreRix.Engine.Actions;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchMobile;
using Newtonsoft.Json;
using static TorreRix.Engine.Controls.DispatchMobile.TrackedPointListBoxAbstract;

namespace TorreRix.Engine.Controls.DispatchMobile
{
    /// <summary>
    /// Registers these enum types with XmlSerializer so values of them can be serialized with this
    /// control's settings.
    /// </summary>
    [XmlInclude(typeof(EnlevementLivraisonEnum))]
    [XmlInclude(typeof(MissionFieldsGroupEnum))]
    public abstract class TransportAndTrackedPointListBoxAbstract :
        TransportListBoxBase,
        ITrackedPointListControl,
        IGraphicalListInput,
        IOptionalValueControl
    {
        /// <summary>
        /// Action run by DoClick when the click flag is true; null or whitespace means the click
        /// runs nothing.
        /// </summary>
        [XmlAttribute]
        public string ActionClickOrdre { get; set; }

        /// <summary>
        /// Action run by DoClick when the click flag is false; null or whitespace means the click
        /// runs nothing.
        /// </summary>
        [XmlAttribute]
        public string ActionClickPassage { get; set; }

        /// <summary>
        /// Passed to FillContextFromWaypoints as the action for a selected point that is already
        /// tracked.
        /// </summary>
        [XmlAttribute]
        public string ActionPointDejaTracke { get; set; }

        /// <summary>
        /// Passed to FillContextFromWaypoints as the action for a selected point that is not
        /// tracked.
        /// </summary>
        [XmlAttribute]
        public string ActionPointNonTracke { get; set; }

        /// <summary>
        /// Tracking filter used by GetListToDisplay when fetching tracked points, unlike
        /// EtatTrackingSelectionnable, which applies when filling context from the selection.
        /// </summary>
        [XmlAttribute]
        public TrackedStatusEnum EtatTracking { get; set; }

        [XmlAttribute]
        public TrackedStatusEnum EtatTrackingSelectionnable { get; set; }

        [XmlAttribute]
        public bool HideOptionalUntrackedPoint { get; set; }

        [XmlAttribute]
        public WaypointFieldsGroupEnum GroupTrackedPointBy { get; set; }

        [XmlAttribute]
        public string GroupTrackedPointExceptForCustomers { get; set; }

        [XmlAttribute]
        public string GroupTrackedPointOnlyForCustomers { get; set; }

        /// <summary>
        /// Holds the last list produced by GetListToDisplay, after the DisplayLimit cap; it stays
        /// null until that method has run.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public IList ViewModels { get; private set; }

        /// <summary>
        /// Returns the current selection; any exception thrown here is caught and logged by
        /// InternalGetSelectedObject.
        /// </summary>
        protected abstract WayPointAndMissionViewModel GetSelectedObject();

        /// <summary>
        /// Both tracking filters default to Tous, and optional untracked points are hidden unless
        /// configured otherwise.
        /// </summary>
        protected TransportAndTrackedPointListBoxAbstract()
        {
            EtatTracking = TrackedStatusEnum.Tous;
            EtatTrackingSelectionnable = TrackedStatusEnum.Tous;
            HideOptionalUntrackedPoint = true;
        }

        /// <summary>
        /// Wraps GetSelectedObject in a response; on an exception it logs a warning and returns a
        /// failure that asks to reload the form and stop the user interface.
        /// </summary>
        private WorkflowResponse<WayPointAndMissionViewModel> InternalGetSelectedObject(WorkflowContext workflowContext)
        {
            try
            {
                var response = new WorkflowResponse<WayPointAndMissionViewModel>
                {
                    Succeeded = true,
                    Data = GetSelectedObject()
                };

                return response;
            }
            catch (System.Exception ex)
            {
                var message = "Le chargement a échoué";

                LoggingTools.LogWarn(message, ex, workflowContext);

                return new WorkflowResponse<WayPointAndMissionViewModel>()
                {
                    Succeeded = false,
                    ReloadCurrentForm = true,
                    StopUserInterface = true
                };
            }
        }

        /// <summary>
        /// Only the first item of viewModels is used, and an empty or null list counts as no
        /// selection. The mandatory check is skipped when DisableInputValidity is set, and
        /// waypoints are passed only for a tracked-point view model.
        /// </summary>
        internal override IWorkflowResponse FillData(FillDataContext workflowContext, IList viewModels)
        {
            var selectedObject = viewModels.IsListNullOrEmpty()
                ? null
                : viewModels[0] as WayPointAndMissionViewModel;

            if (ComputedMandatory && selectedObject == null && !workflowContext.DisableInputValidity)
            {
                return ShowDialog.ShowErrorDialog(
                    workflowContext,
                    EmbeddedLocalization.GetTranslation("Veuillez sélectionner une mission ou un point.", workflowContext));
            }

            var response = FillContextFromWaypoints(workflowContext, new FillContextFromWaypointsParameters()
            {
                WayPoints = selectedObject is TrackedPointListBoxAbstract.ViewModel ? ((TrackedPointListBoxAbstract.ViewModel)selectedObject).LinkedWaypoints : null,
                TrackedStatus = EtatTrackingSelectionnable,
                UntrackedPointAction = ActionPointNonTracke,
                PointAlreadyTrackedAction = ActionPointDejaTracke
            });

            if (!response.Succeeded)
            {
                return response;
            }

            // The selected-missions list is null when the selection is not a transport view model,
            // including when nothing is selected.
            OrderStateLabels.SetSelectedMissions(
                workflowContext,
                selectedObject is TransportListBoxAbstract.ViewModel
                    ? new List<Mission>() { ((TransportListBoxAbstract.ViewModel)selectedObject).Mission }
                    : null);

            return new WorkflowResponse() { Succeeded = true };
        }

        /// <summary>
        /// A hidden control succeeds without reading its selection. A null selection is still
        /// wrapped in a one-item list; the cast then yields null, so the mandatory check applies.
        /// </summary>
        internal override IWorkflowResponse FillData(FillDataContext workflowContext)
        {
            if (workflowContext == null)
                throw new System.ArgumentNullException(nameof(workflowContext));

            if (!ControlVisible)
                return new WorkflowResponse() { Succeeded = true };

            var selectedObject = this.InternalGetSelectedObject(workflowContext);

            if (selectedObject.ReturnThisResponseToCaller)
                return selectedObject;

            return FillData(workflowContext, new List<WayPointAndMissionViewModel>() { selectedObject.Data });
        }

        protected WorkflowResponse<List<WayPointAndMissionViewModel>> GetListToDisplay(WorkflowContext workflowContext)
        {
            if (workflowContext == null)
                throw new System.ArgumentNullException(nameof(workflowContext));

            // Tracked points are fetched first, and a failure from either source is returned
            // before anything is merged.
            var responseTracke = StaticGetListToDisplay(workflowContext, this, this.EtatTracking);

            if (!responseTracke.Succeeded)
                return new WorkflowResponse<List<WayPointAndMissionViewModel>>(responseTracke);

            var responseTransport = TransportListBoxAbstract.StaticGetListToDisplay(workflowContext, this, false, this.DataSource);

            if (!responseTransport.Succeeded)
                return new WorkflowResponse<List<WayPointAndMissionViewModel>>(responseTransport);

            var response = MergeAndSortDisplay(
                responseTransport.Data,
                responseTracke.Data);

            if (response.Succeeded)
            {
                // For example, 120 merged items with a DisplayLimit of 100 keep the first 100 in
                // sorted order.
                if (response.Data.SafeListCount() > DisplayLimit)
                {
                    response.Data = response.Data.GetRange(0, DisplayLimit).ToList();
                }
            }

            ViewModelBase.SetViewModelsFlags(
                workflowContext,
                response.Data,
                this.DataSource);

            this.ViewModels = response.Data;

            return response;
        }

        internal override WorkflowStateChangeResult CallControlEvent(ControlEventTypeEnum controlEventType, object parameter, WorkflowContext workflowContext)
        {
            // The click parameter is converted with FlowBoolean.FromObject; true selects
            // ActionClickOrdre and false selects ActionClickPassage.
            if (controlEventType == ControlEventTypeEnum.Click)
            {
                if (parameter == null)
                    throw new System.ArgumentNullException(nameof(parameter));

                return DoClick(FlowBoolean.FromObject(parameter));
            }

            return base.CallControlEvent(controlEventType, parameter, workflowContext);
        }

        protected WorkflowStateChangeResult DoClick(FlowBoolean isOrder)
        {
            // A fresh context with this control as sender is built for each click and returned in
            // the result, even when no action is configured.
            var workflowContext = new FillDataContext(CreateWorkflowContext())
            {
                Sender = this
            };

            string clickAction = isOrder ? this.ActionClickOrdre : this.ActionClickPassage;

            if (!clickAction.IsNullOrWhiteSpace())
            {
                FillAndExecuteFromUserInterface(FillContextBySelectedItemsOnClick, clickAction, workflowContext);
            }

            return new WorkflowStateChangeResult(workflowContext);
        }

        [XmlIgnore]
        [JsonIgnore]
        public ElementMetierEnum BusinessObject
        {
            // Always reports UnOrdre as the business object, whatever the selected item is.
            get { return ElementMetierEnum.UnOrdre; }
        }
    }
}
