/*
 * Base for mobile dispatch controls that show transport details. It gathers missions either from
 * its DataSource, when UtiliserLaDataSource is set and the source holds order, mission or
 * mission-summary view models, or from OrderStateLabels.LoadOrders. It can then trim the list to
 * the first mission and wrap each mission in a nested ViewModel that carries the control's display
 * switches. The static click handlers build a workflow context, store the target missions with
 * OrderStateLabels.SetOrders, and queue a move to the action named in a control property. Height
 * attributes are strings whose tags are replaced against the DataSource on each read.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.Core;
using System.Xml.Serialization;
using TorreRix.Engine.ViewModels.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.API.DispatchMobile;
using Newtonsoft.Json;
using TorreRix.Engine.Controls.DispatchMobile;

namespace TorreRix.Engine.Controls.DispatchMobile
{
    /// <summary>
    /// Classe commune aux controles d'affichage de détail des transports.
    /// </summary>
    public abstract partial class TransportDetailAbstract : FlowControl, ISlidableControl, ISizableControl, Engine.Interfaces.Controls.IHeightControl
    {
        #region Constructeur

        protected TransportDetailAbstract()
        {
            // Matches the DefaultValue attribute on the property, so a newly built control starts
            // at the value the serializer treats as the default.
            AffichagePassage = EnlevementLivraisonEnum.NonDefini;
        }

        #endregion

        #region Actions

        /// <summary>
        /// Remplissage des données
        /// </summary>
        internal override TorreRix.Engine.Core.Interfaces.IWorkflowResponse FillData(FlowControl.FillDataContext workflowContext, IList viewModels)
        {
            // Filling from a list of view models is rejected; only the context-only overload below
            // is supported.
            throw new NotSupportedException();
        }

        internal override TorreRix.Engine.Core.Interfaces.IWorkflowResponse FillData(FlowControl.FillDataContext workflowContext)
        {
            // Loads nothing and always reports success; the displayed data is produced by
            // GetListToDisplay.
            return new WorkflowResponse
            {
                Succeeded = true
            };
        }

        /// <summary>
        /// Activation/désactivation des controles liés au controle courant
        /// </summary>
        protected internal override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
            throw new NotSupportedException();
        }


        #region Element graphique

        /// <summary>
        /// Requires a view model whose mission has a parent fragment, and throws otherwise. It puts
        /// that parent mission alone into a new context and queues a move to the control's
        /// ActionVoirOrdreParent action, with a busy state that holds no parameters.
        /// </summary>
        public static WorkflowStateChangeResult DoShowParentOrderClick(ViewModel vm)
        {
            if (vm == null)
                throw new ArgumentNullException("vm");
            if (vm.Mission == null || vm.Mission.FragmentParent == null)
                throw new InvalidOperationException("Impossible d'afficher l'ordre parent");

            // Uses the owning control's context when there is one, otherwise the view model's own.
            var workflowContext = vm.DetailOrdre != null ? vm.DetailOrdre.CreateWorkflowContext() : vm.CreateWorkflowContext();

            // The parent mission, not the displayed one, becomes the order set seen by the next
            // state.
            OrderStateLabels.SetOrders(workflowContext, new List<Mission>()
            {
                vm.Mission.FragmentParent
            });

            WorkflowStates.AddMoveToAction(vm.DetailOrdre.ActionVoirOrdreParent, vm.DetailOrdre.AutoWaitScreen, vm.DetailOrdre, workflowContext, new WorkflowStates.BusyState(null));

            return new WorkflowStateChangeResult(workflowContext);
        }
        /// <summary>
        /// Puts the displayed mission into a new context and queues a move to the control's
        /// OnNavigationIconClick action, with clickedPoint as the only entry in the busy-state
        /// parameters.
        /// </summary>
        public static WorkflowStateChangeResult DoNavigationIconClick(ViewModel vm, PointViewModel clickedPoint)
        {
            if (vm == null)
                throw new ArgumentNullException("vm");

            var workflowContext = vm.DetailOrdre != null ? vm.DetailOrdre.CreateWorkflowContext() : vm.CreateWorkflowContext();

            OrderStateLabels.SetOrders(workflowContext, new List<Mission>()
            {
                vm.Mission
            });

            var parameters = new WorkflowStates.BusyState(null);
            parameters.Add(clickedPoint);

            WorkflowStates.AddMoveToAction(vm.DetailOrdre.OnNavigationIconClick, vm.DetailOrdre.AutoWaitScreen, vm.DetailOrdre, workflowContext, parameters);

            return new WorkflowStateChangeResult(workflowContext);
        }

        #endregion

        /// <summary>
        /// Per-mission view model linked back to the control that created it; its constructor is
        /// internal, and GetListToDisplay is where instances are built.
        /// </summary>
        public sealed class ViewModel : MissionViewModel
        {
            #region Constructeur

            internal ViewModel(TransportDetailAbstract control, MissionViewModelParameters parameters, WorkflowContext workflowContext)
                : base(parameters, workflowContext)
            {
                DetailOrdre = control;
                // Copied once at construction, so a later change to the control's
                // ShowNavigationIcon does not reach view models that already exist.
                ShowNavigationIcon = parameters.ShowNavigationIcon;
            }

            #endregion

            public bool ShowParentOrderButton
            {
                get
                {
                    // True only when the mission has a parent fragment and the control names a
                    // non-blank parent-order action; this guards the exception that
                    // DoShowParentOrderClick raises when FragmentParent is null.
                    if (Mission.FragmentParent != null
                        && !DetailOrdre.ActionVoirOrdreParent.IsNullOrWhiteSpace())
                        return true;

                    return false;
                }
            }

            public bool ShowNavigationIcon { get; set; }
            internal TransportDetailAbstract DetailOrdre { get; private set; }
        }

        /// <summary>
        /// The casts are tried in order and the first match wins. If UtiliserLaDataSource is off,
        /// or the DataSource matches none of the three sequence types, missions are loaded through
        /// OrderStateLabels instead.
        /// </summary>
        private WorkflowResponse<List<TorreRix.Engine.API.DispatchMobile.Mission>> GetMissionList(WorkflowContext workflowContext)
        {
            if (this.UtiliserLaDataSource)
            {
                var data = this.DataSource as IEnumerable<OrderViewModel>;
                if (data != null)
                    return new WorkflowResponse<List<TorreRix.Engine.API.DispatchMobile.Mission>>
                    {
                        Succeeded = true,
                        Data = data.SafeConvertAll(item => item.Mission)
                    };

                var data2 = this.DataSource as IEnumerable<MissionViewModel>;
                if (data2 != null)
                    return new WorkflowResponse<List<TorreRix.Engine.API.DispatchMobile.Mission>>
                    {
                        Succeeded = true,
                        Data = data2.SafeConvertAll(item => item.Mission)
                    };

                var data3 = this.DataSource as IEnumerable<MissionSummaryViewModel>;
                if (data3 != null)
                    return new WorkflowResponse<List<TorreRix.Engine.API.DispatchMobile.Mission>>
                    {
                        Succeeded = true,
                        Data = data3.SafeConvertAll(item => item.Mission)
                    };
            }

            return OrderStateLabels.LoadOrders(workflowContext);
        }

        /// <summary>
        /// Builds the display list: it fetches missions, optionally keeps only the first, wraps
        /// each in a ViewModel configured from this control's properties, and then applies the
        /// shared view-model flags.
        /// </summary>
        protected WorkflowResponse<List<ViewModel>> GetListToDisplay(WorkflowContext workflowContext)
        {
            if (workflowContext == null)
                throw new ArgumentNullException("workflowContext");

            var missionsResp = GetMissionList(workflowContext);

            // A failed load is passed on by wrapping the original response, so its failure details
            // reach the caller.
            if (!missionsResp.Succeeded)
                return new WorkflowResponse<List<ViewModel>>(missionsResp);

            // A null or empty mission list still succeeds, with an empty list, so callers can
            // render nothing without a null check.
            if (missionsResp.Data.IsCollectionNullOrEmpty())
                return new WorkflowResponse<List<ViewModel>>
                {
                    Succeeded = true,
                    Data = new List<ViewModel>()
                };

            // Example: with three missions, RemoveRange(1, 2) leaves only the mission at index 0.
            // This changes the list returned by GetMissionList in place.
            if (this.OnlyDisplayFirstTransport && missionsResp.Data.Count > 1)
                missionsResp.Data.RemoveRange(1, missionsResp.Data.Count - 1);

            // Each control property maps to a parameter, for example AfficherGoogleMaps to
            // DisplayMapsLink and AffichagePassage to PointDisplay.
            var viewModelList = missionsResp.Data.SafeConvertAll(item => new ViewModel(this,
                new MissionViewModel.MissionViewModelParameters()
                {
                    Mission = item,
                    DisplayGeocodage = this.AfficherGeocodage,
                    DisplayMapsLink = this.AfficherGoogleMaps,
                    ShowNavigationIcon = this.ShowNavigationIcon,
                    HidePackageReferenceLabel = this.MasquerLibelleReferenceColis,
                    MinimalisticDisplay = this.AffichageMinimaliste,
                    PointDisplay = this.AffichagePassage,
                    HideComments = this.MasquerCommentaire,
                    HideService = this.MasquerPrestation,
                    HidePackageBarcodes = this.MasquerCodeBarresColis,
                    HidePackages = this.HidePackages,
                    HideMissionNumber = this.HideMissionNumber,
                    HideCashOnDelivery = this.HideCashOnDelivery,
                },
                workflowContext));

            // Runs after the whole list is built, so the flag pass receives every item together
            // with the same DataSource.
            ViewModelBase.SetViewModelsFlags(workflowContext, viewModelList, this.DataSource);

            return new WorkflowResponse<List<ViewModel>>
            {
                Succeeded = true,
                Data = viewModelList
            };
        }

        #endregion

        #region Properties

        #region Comportement

        /// <summary>
        /// The behaviour switches are read as XML attributes from the control definition; all of
        /// the boolean ones default to false.
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool AfficherGeocodage { get; set; }
        [DefaultValue(false), XmlAttribute]
        public bool AfficherGoogleMaps { get; set; }
        [DefaultValue(false), XmlAttribute]
        public bool ShowScrollbar { get; set; }
        /// <summary>
        /// When blank, ShowParentOrderButton is false for every mission.
        /// </summary>
        [XmlAttribute]
        public String ActionVoirOrdreParent { get; set; }
        [DefaultValue(false), XmlAttribute]
        public bool AffichageMinimaliste { get; set; }
        [DefaultValue(false), XmlAttribute]
        public bool MasquerLibelleReferenceColis { get; set; }
        [DefaultValue(EnlevementLivraisonEnum.NonDefini), XmlAttribute]
        public EnlevementLivraisonEnum AffichagePassage { get; set; }
        [DefaultValue(false), XmlAttribute]
        public bool MasquerCommentaire { get; set; }
        [DefaultValue(false), XmlAttribute]
        public bool MasquerPrestation { get; set; }
        [DefaultValue(false), XmlAttribute]
        public bool MasquerCodeBarresColis { get; set; }
        /// <summary>
        /// When true, GetMissionList first tries to read missions from the DataSource.
        /// </summary>
        [DefaultValue(false), XmlAttribute]
        public bool UtiliserLaDataSource { get; set; }
        /// <summary>
        /// When true, GetListToDisplay keeps only the first mission.
        /// </summary>
        [DefaultValue(false), XmlAttribute]
        public bool OnlyDisplayFirstTransport { get; set; }
        [DefaultValue(false), XmlAttribute]
        public bool HidePackages { get; set; }
        [DefaultValue(false), XmlAttribute]
        public bool HideMissionNumber { get; set; }
        [DefaultValue(false), XmlAttribute]
        public bool HideCashOnDelivery { get; set; }

        #endregion

        #region Height

        /// <summary>
        /// Hauteur des contrôles
        /// </summary>
        [XmlAttribute, System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        public string FixedHeight { get; set; }

        /// <summary>
        /// Hauteur calculée
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public int? ComputedFixedHeight
        {
            get
            {
                // The FixedHeight string may contain tags. They are replaced against a fresh
                // workflow context and the DataSource, and the result is converted through
                // FlowNumeric; this is recomputed on every read.
                return (FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), this.FixedHeight, this.DataSource);
            }
        }


        /// <summary>
        /// Hauteur en %
        /// </summary>
        [XmlAttribute, System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        public String HeightPercent { get; set; }

        /// <summary>
        /// Hauteur calculé
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public int? ComputedHeightPercent
        {
            get
            {
                // Same evaluation as ComputedFixedHeight, applied to HeightPercent.
                return (FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), this.HeightPercent, this.DataSource);
            }
        }

        /// <summary>
        /// Hauteur automatique
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public bool AutoHeight { get; set; }

        #endregion

        #region NavigationIcon

        /// <summary>
        /// Copied into each mission's view model when the display list is built.
        /// </summary>
        [DefaultValue(false), XmlAttribute]
        public bool ShowNavigationIcon { get; set; }

        /// <summary>
        /// Name of the action that DoNavigationIconClick queues, with the clicked point as its
        /// parameter.
        /// </summary>
        [XmlAttribute]
        public String OnNavigationIconClick { get; set; }

        #endregion

        #endregion
    }
}
