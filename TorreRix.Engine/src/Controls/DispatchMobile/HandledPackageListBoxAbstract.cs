/*
 * Builds and manages the list of packages handled during a dispatch operation. GetListToDisplay
 * walks each operation of the current workflow frame and turns each package of each
 * dispatch-mobile entity into a nested ViewModel that remembers its owning list. When an entity
 * has no packages but is flagged as a package barcode, it gets a package made from the barcode
 * instead. A Click event passes the item from GetSelectedItem to DeletePackage, which may ask for
 * confirmation, cancels the package, runs the configured follow-up action and resolves the
 * workflow response. Height settings are tag expressions evaluated against the control's
 * DataSource on every read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

using TorreRix.Engine;
using TorreRix.Engine.Actions.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Enums;
using TorreRix.Engine.Interfaces.Controls;
using TorreRix.Engine.Interfaces.DispatchMobile;
using TorreRix.Engine.RequestAndOperation;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchMobile;

using Newtonsoft.Json;

namespace TorreRix.Engine.Controls.DispatchMobile
{
    /// <summary>
    /// Liste des colis manutentionnés pour un transfert
    /// </summary>
    public abstract class HandledPackageListBoxAbstract : FlowControl, ISlidableControl, ISizableControl, IHeightControl
    {
        /// <summary>
        /// Construit un nouvel objet de type <see cref="HandledPackageListBoxAbstract"/>.
        /// </summary>
        protected HandledPackageListBoxAbstract()
        {
            // Matches the DefaultValue(11) on TailleTexte, so a new control already holds the
            // value the serializer treats as default.
            this.TailleTexte = 11;
        }

        #region Bind/Import de ViewModel (non static car ViewModels pas static)



        /// <summary>
        /// Supprime le package associé à un <see cref="ViewModel"/> se trouvant dans la liste des packages opérés.
        /// </summary>
        /// <param name="vm">ViewModel du package supprimé</param>
        /// <returns></returns>
        public static WorkflowStateChangeResult DeletePackage(ViewModel vm)
        {
            // The base GetSelectedItem returns null, so click handling reaches this point only
            // usefully when a derived class supplies the selection.
            if (vm == null) throw new ArgumentNullException("vm");

            // The context comes from the owning list when the view model has one, otherwise from
            // the view model itself; the returned result is built on this same context in every
            // path.
            var workflowContext = vm.ListeScan != null ? vm.ListeScan.CreateWorkflowContext() : vm.CreateWorkflowContext();
            // When deletion is not allowed, a result is returned without prompting, cancelling or
            // running any action.
            if (vm.AllowDeletion == false) return new WorkflowStateChangeResult(workflowContext);

            // The deletion steps run inside the screen's UserSafeCall; returning from the lambda
            // only stops the remaining steps, and the method still returns a result.
            workflowContext.Screen.UserSafeCall(() =>
            {
                if (vm.ListeScan.ConfirmerSuppression)
                {
                    var confirm = WorkflowEngine.PlatformSpecific.ModalYesNoMessageBox("Confirmation_Annulation",
                        workflowContext.Engine.DisplayName, EmbeddedLocalization.GetTranslation("Confirmation_Annulation_Confirm", workflowContext),
                        EmbeddedLocalization.GetTranslation("Ne_pas_annuler", workflowContext), workflowContext);
                    // Stops when the dialog's response must go back to the caller, or when the
                    // user did not answer yes (Data is false).
                    if (confirm.ReturnThisResponseToCaller || !confirm.Data) return;
                }
                // Cancellation comes before the follow-up action and the response resolution, so
                // both run only after this call has returned.
                CancelEntitiesFromBarcode.CancelEntityPackage(workflowContext, vm.Entity, vm.Pkg);

                // Action Annulation
                if (!vm.ListeScan.ActionApresAnnulation.IsNullOrWhiteSpace())
                {
                    // The follow-up action gets a fresh busy state carrying the list's DataSource
                    // rather than the view model's data.
                    var busyState = new WorkflowStates.BusyState(null);
                    busyState.SetDataSource(vm.ListeScan.DataSource);
                    WorkflowStates.CallAction(vm.ListeScan.ActionApresAnnulation, false, vm.ListeScan, workflowContext, busyState);
                }

                // Resolves the pending workflow response with no payload once all deletion steps
                // have run.
                WorkflowStates.ResolveResponse(workflowContext, (object)null);
            });

            return new WorkflowStateChangeResult(workflowContext);
        }

        /// <summary>
        /// Récupère le <see cref="ViewModel"/> de l'élément sélectionné s'il existe; sinon, retoure <see langword="null"/>.
        /// </summary>
        /// <returns>Le <see cref="ViewModel"/> de l'élément sélectionné</returns>
        protected virtual ViewModel GetSelectedItem()
        {
            return null;
        }
        #endregion

        /// <summary>
        /// Appelle l'un des événements gérés instaurés par le contrôle.
        /// </summary>
        /// <param name="controlEventType">Événement géré à appeler</param>
        /// <param name="parameter">Paramètre optionel</param>
        /// <returns></returns>
        internal override WorkflowStateChangeResult CallControlEvent(ControlEventTypeEnum controlEventType, Object parameter, WorkflowContext workflowContext)
        {
            switch (controlEventType)
            {
                case ControlEventTypeEnum.Click:
                    // Click ignores both the parameter and the supplied context; DeletePackage
                    // derives its own context from the selected view model.
                    return HandledPackageListBoxAbstract.DeletePackage(this.GetSelectedItem());

                default:
                    // Every other event type goes to the base handling with the original parameter
                    // and context.
                    return base.CallControlEvent(controlEventType, parameter, workflowContext);
            }
        }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext, IList viewModels)
        {
            // Filling from a supplied list is not supported for this control.
            throw new NotSupportedException();
        }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext)
        {
            // Reports success without loading anything; the items are produced from the workflow
            // frame by GetListToDisplay.
            return new WorkflowResponse() { Succeeded = true };
        }

        /// <summary>
        /// Récupère les données contenues dans l'opération et les transforme en <see cref="ViewModel"/> afin d'être affichées dans la <see cref="HandledPackageListBoxAbstract"/>
        /// </summary>
        /// <param name="workflowContext"></param>
        /// <returns></returns>
        protected IList<ViewModel> GetListToDisplay(WorkflowContext workflowContext)
        {
            if (workflowContext == null) throw new ArgumentNullException("workflowContext");

            var vmList = new List<ViewModel>();
            var operation = workflowContext.GetCurrentFrame();
            foreach (var op in operation.Operations)
            {
                foreach (var currentEntity in op.Entities)
                {
                    var currentDispatchMobileEntity = currentEntity as IDispatchMobileEntities;
                    // Entities that are not dispatch-mobile entities are skipped.
                    if (currentDispatchMobileEntity == null) continue;

                    // For example, an operation holding entity A with 3 packages and entity B with
                    // none but flagged as a barcode yields 4 view models. An entity with no
                    // packages and no barcode flag yields none.
                    if (!currentDispatchMobileEntity.Packages.IsCollectionNullOrEmpty())
                        vmList.AddRange(currentDispatchMobileEntity.Packages.Select(pkg => new ViewModel(this, pkg, currentDispatchMobileEntity, workflowContext)));
                    else if (currentDispatchMobileEntity.IsPackageBarcode)
                    {
                        vmList.Add(new ViewModel(this, PackageRequestFilters.CreatePackageFromBarcode(workflowContext,
                            (string)null, currentDispatchMobileEntity), currentDispatchMobileEntity, workflowContext));
                    }
                }
            }

            // Flags are set on the whole list at once, using the control's DataSource, before it
            // is returned.
            ViewModelBase.SetViewModelsFlags(workflowContext, vmList, this.DataSource);
            return vmList;
        }

        #region Propriétés spécifiques

        /// <summary>
        /// When true, DeletePackage asks a yes/no question before cancelling the package.
        /// </summary>
        [DefaultValue(false), XmlAttribute]
        public bool ConfirmerSuppression { get; set; }

        [XmlAttribute, DefaultValue(false)]
        public bool ShowScrollbar { get; set; }

        [XmlAttribute, DefaultValue(11)]
        public int TailleTexte { get; set; }
        #endregion

        #region ISlidableControl Members

        /// <summary>
        /// Raw expression that may contain tags; ComputedFixedHeight resolves it.
        /// </summary>
        [XmlAttribute, EditorBrowsable(EditorBrowsableState.Never)]
        public string FixedHeight { get; set; }

        [JsonIgnore, XmlIgnore]
        public int? ComputedFixedHeight
        {
            get
            {
                // A new workflow context is created on every read, so the tags are re-evaluated
                // against the current DataSource each time. The outcome is converted through
                // FlowNumeric to a nullable int.
                var workflowContext = CreateWorkflowContext();
                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(workflowContext, this.FixedHeight, this.DataSource);
            }
        }

        [XmlAttribute, EditorBrowsable(EditorBrowsableState.Never)]
        public string HeightPercent { get; set; }

        [JsonIgnore, XmlIgnore]
        public int? ComputedHeightPercent
        {
            get
            {
                var workflowContext = CreateWorkflowContext();
                // Evaluated the same way as ComputedFixedHeight, but from HeightPercent.
                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(workflowContext, this.HeightPercent, this.DataSource);
            }
        }
        /// <summary>
        /// Excluded from both JSON and XML, so it is never read back from a saved definition.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public bool AutoHeight { get; set; }

        #endregion

        /// <summary>
        /// Indique que la propriété <see cref="ActionApresAnnulation"/> doit être sérialisée.
        /// </summary>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeActionApresAnnulation()
        {
            // Lets the serializer omit the action when it is null or empty. DeletePackage also
            // skips a whitespace-only value, which would still be serialized.
            return !String.IsNullOrEmpty(ActionApresAnnulation);
        }

        /// <summary>
        /// Action à éxecuter lorsque que le package a bien était supprimée.
        /// </summary>
        [XmlAttribute]
        public string ActionApresAnnulation { get; set; }


        #region ViewModel

        /// <summary>
        /// VM d'une case a cocher de la liste des colis
        /// </summary>
        public sealed class ViewModel : PackageScanViewModel
        {
            /// <summary>
            /// Each item keeps the list that created it. DeletePackage reads the confirmation flag,
            /// the follow-up action and the workflow context through that list.
            /// </summary>
            internal ViewModel(HandledPackageListBoxAbstract list, Package pkg, IDispatchMobileEntities entity, WorkflowContext workflowContext)
                : base(pkg, entity, workflowContext)
            {
                this.ListeScan = list;
            }

            /// <summary>
            /// Set only by the constructor.
            /// </summary>
            internal HandledPackageListBoxAbstract ListeScan { get; private set; }
        }
        #endregion
    }
}
