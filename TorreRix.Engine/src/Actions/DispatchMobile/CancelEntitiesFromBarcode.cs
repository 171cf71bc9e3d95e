using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.DispatchMobile;
using TorreRix.Engine.RequestAndOperation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Supprimer les entités de la transaction dont le code barre fait partie d’une liste de barcodes
    /// </summary>
    [XmlRoot(ElementName = "CancelEntitiesFromBarcode", Namespace = "", IsNullable = false)]
    [XmlInclude(typeof(SensActionARealiserEnum))]
    public sealed class CancelEntitiesFromBarcode : ProcessAction, IWaitScreenAction
    {
        private string _OnUnknownBarcode;
        private string _Barcode;
        private bool _OnlyIfRelatedToContextAddresses;
        private bool _KeepBarcodeInContext;
        private SensActionARealiserEnum _ApplyOn;
        private string _OnCancelled;

        public CancelEntitiesFromBarcode()
            : base()
        {
            // Defaults to the current step only; the XML DefaultValue attribute on ApplyOn matches
            // this, so the value is left out when serialized.
            ApplyOn = SensActionARealiserEnum.Courant;
        }

        /// <summary>
        /// Entry point for callers outside the workflow XML: builds a fresh action with default
        /// settings, so OnlyIfRelatedToContextAddresses is false and every matching entity in the
        /// current frame is cancelled.
        /// </summary>
        internal static IWorkflowResponse StartCancellation(WorkflowContext workflowContext, ICollection<string> barcodes)
        {
            var action = new CancelEntitiesFromBarcode();

            return action.ExecAction(workflowContext, barcodes);
        }

        /// <summary>
        /// Exécution de l'action avec le paramètre utilisé
        /// </summary>
        private WorkflowResponse<bool> ExecAction(WorkflowContext workflowContext, ICollection<string> barcodes)
        {
            // A null or empty barcode list is treated as success with Data true, so the caller
            // never falls through to the unknown-barcode handling in that case.
            if (barcodes.IsCollectionNullOrEmpty())
            {
                return new WorkflowResponse<bool>() { Succeeded = true, Data = true };
            }

            IDispatchMobileEntities dispatchMobileEntities;
            bool somethingCanceled = false;

            // Operations is re-read on each pass because CancelEntityPackage removes operations
            // left empty, which shrinks the list while this loop runs.
            for (int indexOfOperation = 0; indexOfOperation < workflowContext.GetCurrentFrame().Operations.Count; indexOfOperation++)
            {
                // Matches are gathered first and cancelled afterwards, because cancelling removes
                // entities from the collection being enumerated.
                Operation currentOperation = workflowContext.GetCurrentFrame().Operations[indexOfOperation];
                var entities = new List<IDispatchMobileEntities>();
                foreach (IEntities monEntities in workflowContext.GetCurrentFrame().Operations[indexOfOperation].Entities)
                {
                    dispatchMobileEntities = monEntities as IDispatchMobileEntities;
                    if (dispatchMobileEntities != null)
                    {
                        // An entity matches if its own raw barcode or the raw barcode of any of
                        // its packages is in the list.
                        if (barcodes.SafeContains(dispatchMobileEntities.BarcodeRaw, false) ||
                            (!dispatchMobileEntities.Packages.IsCollectionNullOrEmpty() &&
                            dispatchMobileEntities.Packages.Any(package => barcodes.SafeContains(package.BarCode, false))))
                        {
                            entities.Add(dispatchMobileEntities);
                        }
                    }
                }
                foreach (IDispatchMobileEntities entitiesFound in entities)
                {
                    // When OnlyIfRelatedToContextAddresses is set, matching entities not tied to
                    // the current context address are kept and do not count as cancelled.
                    if (!OnlyIfRelatedToContextAddresses ||
                        entitiesFound.IsRelatedToCurrentContextAddressIdOrCode(workflowContext))
                    {
                        somethingCanceled = true;
                        // Passing a null package removes the whole entity rather than a single
                        // package.
                        CancelEntityPackage(workflowContext, entitiesFound, null);
                    }
                }
                if (!workflowContext.GetCurrentFrame().Operations.Contains(currentOperation))
                {
                    indexOfOperation--;
                }
            }

            return new WorkflowResponse<bool>() { Succeeded = true, Data = somethingCanceled };
        }

        /// <summary>
        /// With a null package the entity is removed from every operation; with a package, only
        /// that package is removed, and the entity is dropped only once it has no packages left.
        /// </summary>
        internal static void CancelEntityPackage(WorkflowContext workflowContext, IDispatchMobileEntities entitiesFound, Package package)
        {
            if (entitiesFound.IsScan)
            {
                // The scan counter is shared frame state, so it is decremented atomically; it
                // drops by one even when only a single package is removed.
                System.Threading.Interlocked.Decrement(ref workflowContext.GetCurrentFrame().nbScan);
            }

            foreach (Operation operation in workflowContext.GetCurrentFrame().Operations)
            {
#if OTHER_VERSION
                foreach (ActionARealiserEnum action in operation.EntityActions.Select(item => item.Action))
                {
                    // Every action recorded on each operation is undone for this entity before it
                    // is detached.
                    ActionHandlerRegistry.AnnulationDAction(RequestApiDestinationEnum.DispatchMobile, entitiesFound, action, workflowContext);
                }
#endif
                if (package != null)
                {
                    entitiesFound.Packages.Remove(package);
                }
                if (package == null || entitiesFound.Packages.IsCollectionNullOrEmpty())
                {
                    if (operation.Entities.Contains(entitiesFound))
                    {
                        operation.Entities.Remove(entitiesFound);
                    }
                }
            }
            // Operations left without entities are removed, so a frame never keeps empty
            // operations.
            workflowContext.GetCurrentFrame().Operations.RemoveAll(curOperation => curOperation.Entities.Count == 0);
            if (package == null || entitiesFound.Packages.IsCollectionNullOrEmpty())
            {
                // Clears the frame's selected entity if it is the one just removed, so nothing
                // still points at a cancelled entity.
                if (entitiesFound == workflowContext.GetCurrentFrame().GetEntities())
                {
                    workflowContext.GetCurrentFrame().SetEntities(null);
                }
            }

        }


        IWorkflowResponse ExecAction(ICollection<string> barcodes, WorkflowContext workflowContext)
        {
            switch (this.ApplyOn)
            {
#if OTHER_VERSION
                case SensActionARealiserEnum.ProgressifSurLeContexteParent:
#endif
                case SensActionARealiserEnum.RetroactifSurLeContexteParent:
                    // Both parent-context modes walk the stacked frames instead of only the
                    // current one.
                    return ExecParentContexte(barcodes, workflowContext);
                default:
                    WorkflowResponse<bool> workflowResponse = ExecAction(workflowContext, barcodes);
                    if (!workflowResponse.Succeeded)
                    {
                        return workflowResponse;
                    }
                    return ExecBarcodeCanceled(workflowResponse.Data, workflowContext);
            }
        }

        IWorkflowResponse ExecParentContexte(ICollection<string> barcodes, WorkflowContext workflowContext)
        {
            bool somethingCanceled = false;
            // On cancel le contexte en cours
            lock (workflowContext.Screen.SerializableWorkflowContexts)
            {
                // Frames are walked from the last one back to the first; the retroactive mode
                // stops after the first frame visited.
                foreach (Frame frame in Enumerable.Reverse(workflowContext.Screen.SerializableWorkflowContexts.Frames))
                {
                    // On travaille sans avoir une référence sur un objet du contexte de la frame
                    // (Cela peut provoquer une exception de maj de collectio,
                    //         SI l'on lance plusieurs fois l'action AvanT echec
                    var tmpCloneWorkflowContext = new WorkflowContext(workflowContext);
                    // Each frame is processed through a copied context pointed at that frame, so
                    // the caller's current frame is left unchanged.
                    tmpCloneWorkflowContext.SetCurrentFrame(frame);
                    WorkflowResponse<bool> workflowResponse = ExecAction(tmpCloneWorkflowContext, barcodes);
                    if (!workflowResponse.Succeeded)
                    {
                        return workflowResponse;
                    }
                    if (workflowResponse.Data)
                    {
                        somethingCanceled = true;
                    }
                    if (ApplyOn == SensActionARealiserEnum.RetroactifSurLeContexteParent)
                    {
                        // Retroactive mode stops here whatever the result, so earlier frames are
                        // never searched.
                        return ExecBarcodeCanceled(somethingCanceled, workflowContext);
                    }
                }
                return ExecBarcodeCanceled(somethingCanceled, workflowContext);
            }
        }

        IWorkflowResponse ExecBarcodeCanceled(bool somethingCanceled, WorkflowContext workflowContext)
        {
            if (somethingCanceled)
            {
                return new WorkflowResponse { Succeeded = true };
            }
            return ExecBarcodeNotCanceled(workflowContext);
        }
        IWorkflowResponse ExecBarcodeNotCanceled(WorkflowContext workflowContext)
        {
            // With no fallback workflow configured, the failure becomes a user error with an
            // invalid sound; the message placeholder is not filled in here.
            if (OnUnknownBarcode.IsNullOrWhiteSpace())
            {
                WorkflowEngine.PlatformSpecific.PlayInvalidSound(workflowContext);
                return new WorkflowResponse
                {
                    Succeeded = false,
                    IsUserError = true,
                    UserFriendlyErrorMessage = "Barcode {0} cannot be canceled",
                };
            }

            // Runs the configured fallback workflow by name, with this action's data source.
            return WorkflowEngine.Exec(OnUnknownBarcode, workflowContext, DataSource);
        }

        /// <summary>
        /// Indique au sérialiseur s'il faut sérialiser OnUnknownBarcode
        /// </summary>
        /// <returns>vrai si OnUnknownBarcode est renseigné</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeOnUnknownBarcode()
        {
            // Keeps the attribute out of the XML when it is null or empty.
            return (!string.IsNullOrEmpty(OnUnknownBarcode));
        }

        ///<summary>
        /// Action à exécuter si aucune entité ne correspond au code barre
        /// </summary>
        [XmlAttribute]
        public string OnUnknownBarcode
        {
            get
            {
                return _OnUnknownBarcode;
            }
            set
            {
                _OnUnknownBarcode = value;
            }
        }

        ///<summary>
        /// Code barre
        /// </summary>
        [XmlAttribute]
        public string Barcode
        {
            get
            {
                return _Barcode;
            }
            set
            {
                _Barcode = value;
            }
        }

        ///<summary>
        /// Boolean permettant de spécifier si on ne cancel que si l'entité est liée au contexte d'adresses courant
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool OnlyIfRelatedToContextAddresses
        {
            get
            {
                return _OnlyIfRelatedToContextAddresses;
            }
            set
            {
                _OnlyIfRelatedToContextAddresses = value;
            }
        }

        ///<summary>
        /// Boolean permettant de spécifier si on garde le code bar dans le contexte
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool KeepBarcodeInContext
        {
            get
            {
                return _KeepBarcodeInContext;
            }
            set
            {
                _KeepBarcodeInContext = value;
            }
        }

        ///<summary>
        /// Sens d’application de l'action
        /// </summary>
        [XmlAttribute]
        [DefaultValue(SensActionARealiserEnum.Courant)]
        public SensActionARealiserEnum ApplyOn
        {
            get
            {
                return _ApplyOn;
            }
            set
            {
                _ApplyOn = value;
            }
        }

        /// <summary>
        /// Indique au sérialiseur s'il faut sérialiser OnCancelled
        /// </summary>
        /// <returns>vrai si OnCancelled est renseigné</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeOnCancelled()
        {
            // Keeps the attribute out of the XML when it is null or empty.
            return (!string.IsNullOrEmpty(OnCancelled));
        }

        [XmlAttribute]
        public string OnCancelled
        {
            get
            {
                return _OnCancelled;
            }
            set
            {
                _OnCancelled = value;
            }
        }

        internal override IWorkflowResponse Validate(WorkflowContext workflowContext)
        {
            // Refused in background mode because this action shows its own views.
            if (BackgroundJob)
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("You cannot run this process in background because it is displaying its own views.", (string)null, workflowContext) };
            }

            return base.Validate(workflowContext);
        }

        internal override IWorkflowResponse RunCore(WorkflowContext workflowContext)
        {
            // The barcode named by the action (tags replaced), or else the one just scanned, cancels the
            // entities of the current frame it was scanned into.
            Frame frame = workflowContext.GetCurrentFrame();
            string barcode = this.Barcode.IsNullOrWhiteSpace()
                ? frame.GetValue(workflowContext, ElementMetierEnum.AttributCodeABarres).Data as string
                : WorkflowEngine.ReplaceTagsInternal(workflowContext, this.Barcode, this.DataSource);
            WorkflowResponse<bool> cancelled = this.ExecAction(workflowContext, barcode.IsNullOrWhiteSpace() ? new List<string>() : new List<string> { barcode });
            if (!this.KeepBarcodeInContext)
            {
                frame.SetText(ElementMetierEnum.AttributCodeABarres, null);
            }

            if (!cancelled.Succeeded)
            {
                return cancelled;
            }

            if (!cancelled.Data)
            {
                // Nothing scanned matches the barcode: OnUnknownBarcode decides, else the scan is refused.
                return this.OnUnknownBarcode.IsNullOrWhiteSpace()
                    ? new WorkflowResponse { Succeeded = false, IsUserError = true, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("UnknownBarcode", workflowContext) }
                    : WorkflowEngine.Exec(this.OnUnknownBarcode, workflowContext, this.DataSource);
            }

            return this.OnCancelled.IsNullOrWhiteSpace() ? new WorkflowResponse { Succeeded = true } : WorkflowEngine.Exec(this.OnCancelled, workflowContext, this.DataSource);
        }
    }
}
