/*
 * Turns a scanned barcode into dispatch entities and then applies them to the current workflow
 * frame according to the frame's action. Process is the single path: it decodes the barcode,
 * rejects duplicates, marks the entities as a scan and stores them on the current frame. It then
 * runs the enabled associated-entity searches, the optional before-check and already-processed
 * checks, and finally branches on the frame's action to add, reprocess or cancel entities. Once
 * the entities are on the frame, most failures go through LogActionError, which plays the invalid
 * sound and cancels those entities. The static helpers take an IFromBarcodeAction so other actions
 * can reuse the decoding and already-processed logic.
 */
namespace TorreRix.Engine.Actions.DispatchMobile
{
    #region Namespaces

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using System.Xml.Serialization;
    using TorreRix.Engine.API;
    using TorreRix.Engine.API.CommandRequests;
    using TorreRix.Engine.API.DispatchMobile;
    using TorreRix.Engine.Common;
    using TorreRix.Engine.Common.Globalization;
    using TorreRix.Engine.Core;
    using TorreRix.Engine.Core.Interfaces;
    using TorreRix.Engine.Interfaces;
    using TorreRix.Engine.Interfaces.DispatchMobile;
    using TorreRix.Engine.RequestAndOperation;
    using TorreRix.Engine.ViewModels;
    using TorreRix.Engine.ViewModels.DispatchMobile;
    #endregion

    /// <summary>
    /// Extracts infomation from a barcode.
    /// </summary>
    [XmlRoot("BarcodeToEntities", Namespace = "", IsNullable = false)]
    public sealed class BarcodeToEntities : ProcessAction, IFromBarcodeAction
    {
        /// <summary>
        /// Sets the defaults that differ from false: no business object, decoding with known
        /// formats on, and all four associated searches on. These match the DefaultValue
        /// attributes, so values left out of the XML and the constructed state agree.
        /// </summary>
        public BarcodeToEntities()
        {
            this.BarcodeEntityBusinessObject = ElementMetierEnum.NonDefini;
            this.DecodeBarcodeUsingKnownFormats = true;
            this.SearchAssociatePackageEntities = true;
            SearchAssociateTransportEntities = true;
            SearchAssociateTrackedPointEntities = true;
            SearchAssociateAddressEntities = true;
        }

        #region Properties

        /// <summary>
        /// Determines whether to keep the barcode in the context or not.
        /// Useful if you need that information later on.
        /// </summary>
        [XmlAttribute]
        [DefaultValueAttribute(false)]
        public bool KeepBarcodeInContext { get; set; }

        /// <summary>
        /// If we request to remove the whitespaces from the barcode.
        /// </summary>
        [XmlAttribute]
        [DefaultValueAttribute(false)]
        public bool RemoveWhiteSpaceInsideBarcode { get; set; }

        /// <summary>
        /// If we request to trim whitespaces from the barcode values.
        /// </summary>
        [XmlAttribute]
        [DefaultValueAttribute(false)]
        public bool TrimValuesInsideBarcode { get; set; }

        /// <summary>
        /// Specify barcode patterns to try to use when decoding per business object or with
        /// the Either or All declarations.
        /// </summary>
        [XmlAttribute]
        public string SpecificBarcodePatterns { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to search associate entities using context.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [search associate entities using context]; otherwise, <c>false</c>.
        /// </value>
        [XmlAttribute]
        [DefaultValueAttribute(false)]
        public bool SearchAssociateEntitiesUsingContext { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to search for
        /// address entity associated.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [search associate address entities]; otherwise, <c>false</c>.
        /// </value>
        [XmlAttribute]
        [DefaultValueAttribute(true)]
        public bool SearchAssociateAddressEntities { get; set; }

        /// <summary>
        /// Determines whether to search associated package entities or not.
        /// </summary>
        [XmlAttribute]
        [DefaultValueAttribute(true)]
        public bool SearchAssociatePackageEntities { get; set; }

        /// <summary>
        /// Determines whether to search associated transport entities or not.
        /// </summary>
        [XmlAttribute]
        [DefaultValueAttribute(true)]
        public bool SearchAssociateTransportEntities { get; set; }

        /// <summary>
        /// Determines whether to search associated tracked point entities or not.
        /// </summary>
        [XmlAttribute]
        [DefaultValueAttribute(true)]
        public bool SearchAssociateTrackedPointEntities { get; set; }

        /// <summary>
        /// Defines or not if we decode the barcode using known formats.
        /// </summary>
        [XmlAttribute]
        [DefaultValueAttribute(true)]
        public bool DecodeBarcodeUsingKnownFormats { get; set; }

        /// <summary>
        /// Determines whether a barcode already present in the current operations is accepted.
        /// </summary>
        [XmlAttribute]
        [DefaultValueAttribute(false)]
        public bool AllowDuplicateBarcode { get; set; }

        /// <summary>
        /// An event to be triggered on barcode recognition failure.
        /// </summary>
        [XmlAttribute]
        public string OnBarcodeDecodingFailed { get; set; }

        /// <summary>
        /// An event to be triggered on barcode duplicate.
        /// </summary>
        [XmlAttribute]
        public string OnDuplicateBarcode { get; set; }

        /// <summary>
        /// An event to be triggered on barcode format error.
        /// </summary>
        [XmlAttribute]
        public string OnBarcodeValueFormatError { get; set; }

        /// <summary>
        /// The business object type to decode the barcode to.
        /// </summary>
        [XmlAttribute]
        [DefaultValueAttribute(ElementMetierEnum.NonDefini)]
        public ElementMetierEnum BarcodeEntityBusinessObject { get; set; }

        /// <summary>
        /// Event should we verify already processed packages.
        /// </summary>
        [XmlAttribute]
        [DefaultValueAttribute(false)]
        public bool CheckAlreadyProcessedPackages { get; set; }

        /// <summary>
        /// Process an event when the package is already processed.
        /// </summary>
        [XmlAttribute]
        public string OnPackageAlreadyProcessed { get; set; }

        /// <summary>
        /// Determines whether to Allow Already Processed Packages On Different Actions.
        /// </summary>
        [XmlAttribute]
        [DefaultValueAttribute(false)]
        public bool AllowAlreadyProcessedPackagesOnDifferentAction { get; set; }

        /// <summary>
        /// Name of the barcode configuration to use.
        /// </summary>
        [XmlAttribute]
        public string SpecificBarcodeConfigurationName { get; set; }

        /// <summary>
        /// The operation should ALWAYS be created, whatever the action to perform.
        /// </summary>
        [XmlAttribute]
        [DefaultValueAttribute(false)]
        public bool AlwaysCreateOperation { get; set; }

        /// <summary>
        /// Used if you do not want to auto-refresh parents forms (if exists).
        /// </summary>
        [XmlAttribute]
        [DefaultValueAttribute(false)]
        public bool DisableFormAutoRefresh { get; set; }

        /// <summary>
        /// Gets or sets the on before package check.
        /// </summary>
        [XmlAttribute]
        public string OnBeforePackageCheck { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Overridden original method to allow no backgroundjob.
        /// </summary>
        /// <param name="context">The workflow context.</param>
        /// <returns>The workflow response.</returns>
        internal override IWorkflowResponse Validate(WorkflowContext context)
        {
            // Background execution is refused before the base validation runs, because this action
            // works directly on the current frame's entities and can show dialogs.
            if (this.BackgroundJob)
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = "This action does not support background jobs."
                };
            return base.Validate(context);
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // All of the work happens in Process; RunCore only forwards the context.
            return this.Process(context);
        }

        /// <summary>
        /// Sets the entities.
        /// </summary>
        /// <param name="context">The workflow context.</param>
        /// <returns>
        /// The response.
        /// </returns>
        private IWorkflowResponse Process(WorkflowContext context)
        {
            IDispatchMobileEntities barcodeEntities;

            // Decoding is delegated to the shared static helper, passing this action as the
            // settings source. A failed decode, or a response that must go back to the caller,
            // stops processing before anything touches the frame.
            var response = BarcodeToEntities.DecodeBarcode(context, this, this.DataSource);
            if (!response.Succeeded || response.ReturnThisResponseToCaller)
                return response;
            else barcodeEntities = response.Data;

            // The duplicate check runs before the entities are stored on the frame, so a rejected
            // duplicate needs no cancel and LogActionError is not called here.
            var response1 = this.AddEntities(barcodeEntities, context);
            if (response1.ReturnThisResponseToCaller)
                return response1;

            // IsScan is set before the entities reach the frame, and the frame's scan counter is
            // raised with Interlocked so that concurrent increments of the shared field are not
            // lost.
            barcodeEntities.IsScan = true;

            Interlocked.Increment(ref context.GetCurrentFrame().nbScan);
            context.GetCurrentFrame().SetEntities(barcodeEntities);

            try
            {
                // From here on the entities are part of the frame. Each early exit that reaches
                // LogActionError therefore also cancels them.
                var response2 = this.AddSearchEntities(barcodeEntities, context);
                if (response2.ReturnThisResponseToCaller)
                {
                    this.LogActionError(barcodeEntities, context);
                    return response2;
                }

                // The before-check handler runs only when one is named. Its result is judged by
                // WorkflowStates.ResolveResponse rather than by Succeeded, and a rejection cancels
                // the scanned entities.
                if (!string.IsNullOrWhiteSpace(this.OnBeforePackageCheck))
                {
                    var response3 = this.OnBeforePackageCheckEvent(barcodeEntities, context);

                    if (!WorkflowStates.ResolveResponse(response3))
                    {
                        this.LogActionError(barcodeEntities, context);
                        return response3;
                    }
                }

                // The already-processed check is opt-in. ProcessAlreadyProcessedPackages does its
                // own error logging on its failure branches, so nothing more is logged here.
                if (this.CheckAlreadyProcessedPackages)
                {
                    var response4 = this.ProcessAlreadyProcessedPackages(barcodeEntities, context);

                    if (response4.ReturnThisResponseToCaller)
                        return response4;
                }

                // The action-dependent handling runs last. Any unsuccessful result, including a
                // user error from a cancel scan, triggers the invalid sound and the cancel of the
                // entities.
                var response5 = this.ProcessDecodedBarcode(barcodeEntities, context);

                if (!response5.Succeeded)
                    this.LogActionError(barcodeEntities, context);

                return response5;
            }
            catch (Exception e)
            {
                // Any exception thrown by the searches, handlers or processing is turned into a
                // failed response that carries the exception, after the entities have been
                // cancelled.
                this.LogActionError(barcodeEntities, context);
                return new WorkflowResponse
                {
                    UserFriendlyErrorMessage = "Unable to find the entities decoded from barcode.",
                    Succeeded = false,
                    Error = e
                };
            }
        }

        /// <summary>
        /// Builds the list handed to the OnBeforePackageCheck workflow. Regular packages take
        /// priority over waypoint packages, so when both exist only the packages are passed.
        /// </summary>
        private IWorkflowResponse OnBeforePackageCheckEvent(IDispatchMobileEntities barcodeEntities, WorkflowContext context)
        {
            //Converting depending on the entity type
            if (!barcodeEntities.Packages.IsCollectionNullOrEmpty())
            {
                // Each package is wrapped in a view model, and the view-model flags are set
                // against the context and data source before the handler runs.
                var packageViewModels = barcodeEntities.Packages.SafeConvertAll(p => new PackageViewModel(p));
                ViewModelBase.SetViewModelsFlags(context, packageViewModels, this.DataSource);
                return WorkflowEngine.Exec(this.OnBeforePackageCheck, context, packageViewModels);
            }
            else if (!barcodeEntities.WayPointPackages.IsCollectionNullOrEmpty())
            {
                var packageViewModels = barcodeEntities.WayPointPackages.SafeConvertAll(p => new PackageViewModel(p));
                ViewModelBase.SetViewModelsFlags(context, packageViewModels, this.DataSource);
                return WorkflowEngine.Exec(this.OnBeforePackageCheck, context, packageViewModels);
            }
            else
            {
                // With no packages of either kind, the handler still runs, but with an empty list.
                return WorkflowEngine.Exec(this.OnBeforePackageCheck, context, new List<PackageViewModel>());
            }
        }

        /// <summary>
        /// Copies the duplicate setting onto the entities. When duplicates are allowed, the
        /// duplicate scan is skipped and RechercheColisFaite is set to true. AddSearchEntities
        /// reads that flag, so the package search is then also skipped even when
        /// SearchAssociatePackageEntities is on.
        /// </summary>
        private IWorkflowResponse AddEntities(IDispatchMobileEntities barcodeEntities, WorkflowContext context)
        {
            barcodeEntities.AllowDuplicateEntity = AllowDuplicateBarcode;
            if (!AllowDuplicateBarcode)
            {
                var duplicateResponse = CheckDuplicateEntities(barcodeEntities, context);
                if (duplicateResponse.ReturnThisResponseToCaller)
                    return duplicateResponse;
            }
            else barcodeEntities.RechercheColisFaite = true;
            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// Verifies whether the entities are already part of an operation of the current frame.
        /// </summary>
        /// <param name="entity">The decoded entities.</param>
        /// <param name="context">The context.</param>
        /// <returns>The response.</returns>
        private IWorkflowResponse CheckDuplicateEntities(IEntities entity, WorkflowContext context)
        {
            // Scans every operation of the current frame in order and stops at the first operation
            // whose entities contain the same raw barcode and which is not excused. Operations
            // with no entities are skipped.
            foreach (Operation operation in context.GetCurrentFrame().Operations)
            {
                if (operation.Entities.IsCollectionNullOrEmpty())
                    continue;

                // Matching is an exact comparison of BarcodeRaw only, so two scans that differ
                // only in whitespace are not treated as duplicates unless decoding normalised
                // them.
                if (operation.Entities.Exists(e => e.BarcodeRaw == entity.BarcodeRaw))
                {
                    // When AllowAlreadyProcessedPackagesOnDifferentAction is on, a match is
                    // tolerated if none of that operation's entity actions equals the frame's
                    // current action. For example, a barcode first used under one action and now
                    // scanned under another is skipped and the search goes on to later operations.
                    if (this.AllowAlreadyProcessedPackagesOnDifferentAction &&
                        !operation.EntityActions.Any(a => a.ActionARealiser == context.GetCurrentFrame().ActionARealiser))
                    {
                        continue;
                    }

                    // The first match that is not excused ends the loop with the duplicate
                    // outcome. Later operations are not examined.
                    return this.OnDuplicateBarcodeEvent(context);
                }
            }

            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// Raises the <see cref="BarcodeToEntities.OnDuplicateBarcode" /> event or shows the duplicate error.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>The response.</returns>
        private IWorkflowResponse OnDuplicateBarcodeEvent(WorkflowContext context)
        {
            // With a named OnDuplicateBarcode handler, that workflow runs first. Its response is
            // returned only if it asks to be; otherwise a user error with the localized duplicate
            // message is returned, so the scan still fails.
            if (!string.IsNullOrWhiteSpace(this.OnDuplicateBarcode))
            {
                var duplicateResponse = WorkflowEngine.Exec(this.OnDuplicateBarcode, context, this.DataSource);
                if (duplicateResponse.ReturnThisResponseToCaller)
                    return duplicateResponse;

                return new WorkflowResponse
                {
                    Succeeded = false,
                    IsUserError = true,
                    UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2037941567), context)
                };
            }

            // With no handler configured, the localized duplicate message is shown in an error
            // dialog, and that dialog's response becomes the result.
            return ShowDialog.ShowErrorDialog(context,
                EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2037941567), context));
        }

        /// <summary>
        /// Returns success when nothing was already processed, or when a configured
        /// OnPackageAlreadyProcessed handler ran without asking for its response to be returned. In
        /// the second case processing continues with ScanForce set.
        /// </summary>
        private IWorkflowResponse ProcessAlreadyProcessedPackages(IDispatchMobileEntities barcodeEntities, WorkflowContext context)
        {
            // We're looking for duplicate package
            var isAlreadyProcessed = BarcodeToEntities.AlreadyExists(context, barcodeEntities);

            // Errors from the lookup itself cancel the scanned entities before being returned.
            if (isAlreadyProcessed.ReturnThisResponseToCaller)
            {
                this.LogActionError(barcodeEntities, context);
                return isAlreadyProcessed;
            }

            if (isAlreadyProcessed.Data)
            {
                // ScanForce is set as soon as the package is found to be processed, before the
                // handler runs, so the flag stays on the entities whichever branch follows.
                barcodeEntities.ScanForce = true;
                if (!string.IsNullOrWhiteSpace(this.OnPackageAlreadyProcessed))
                {
                    // The handler's response is returned only when it asks to be, and then without
                    // calling LogActionError.
                    var pAResponse = WorkflowEngine.Exec(this.OnPackageAlreadyProcessed, context, this.DataSource);

                    if (pAResponse.ReturnThisResponseToCaller)
                        return pAResponse;
                }
                else
                {
                    // With no handler, an already-processed package is a hard user error: the
                    // invalid sound plays and the entities are cancelled.
                    this.LogActionError(barcodeEntities, context);
                    return new WorkflowResponse
                    {
                        Succeeded = false,
                        IsUserError = true,
                        UserFriendlyErrorMessage = "This barcode has already been processed in a mobile dispatch."
                    };
                }
            }
            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// Synchronously get the barcode entity from the scanned raw data.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="action">The action.</param>
        /// <param name="dataSource">The data source.</param>
        /// <returns>IDispatchMobileEntities implementation.</returns>
        internal static WorkflowResponse<IDispatchMobileEntities> DecodeBarcode(
            WorkflowContext context,
            IFromBarcodeAction action,
            object dataSource)
        {
            // Builds a fresh HandlerRegistry4 for each call and copies the decoding options from
            // the action into its settings object.
            var engine = new HandlerRegistry4();
            // Only the configuration name is run through tag replacement against the context and
            // data source, so it can hold workflow tags. The patterns and the event name are
            // passed as written.
            var settings = new HandlerRegistry4.ElementMetierState
            {
                DecodeBarcodeUsingKnownFormats = action.DecodeBarcodeUsingKnownFormats,
                BarcodeEntityBusinessObject = action.BarcodeEntityBusinessObject,
                SpecificBarcodePatterns = action.SpecificBarcodePatterns,
                OnBarcodeDecodingFailed = action.OnBarcodeDecodingFailed,
                TrimValuesInsideBarcode = action.TrimValuesInsideBarcode,
                RemoveWhiteSpaceInsideBarcode = action.RemoveWhiteSpaceInsideBarcode,
                SpecificBarcodeConfigurationName = WorkflowEngine.ReplaceTagsInternal(
                    context, action.SpecificBarcodeConfigurationName, dataSource)
            };

            // The engine's typed response is returned unchanged, including any failure or
            // caller-return flag it carries.
            return engine.DecodeBarcode(settings, context);
        }

        /// <summary>
        /// Searches associated entities with the business object.
        /// </summary>
        /// <param name="context">The workflow context.</param>
        /// <param name="barcodeEntities">The barcode entities.</param>
        /// <returns>The response.</returns>
        private IWorkflowResponse AddSearchEntities(IDispatchMobileEntities barcodeEntities, WorkflowContext context)
        {
            //Verify if the user is logged.
            if (!context.Engine.GetLocalizationService().GetRequesterConnection(
                    RequestApiDestinationEnum.DispatchMobile).IsLogged)
                return new WorkflowResponse { Succeeded = true };

            // SearchTransportEntities
            if (this.SearchAssociateTransportEntities && !barcodeEntities.RechercheOrdreFaite)
            {
                // Only the transport and package searches receive the UseContext option. The
                // tracked-point and address searches are created with their defaults.
                var searchTransportEntityAction = new SearchTransportEntities
                {
                    UseContext = this.SearchAssociateEntitiesUsingContext,
                };
                var results = searchTransportEntityAction.Do(context);
                if (!results.Succeeded)
                    return results;
            }

            //SearchPackageEntities
            if (this.SearchAssociatePackageEntities && !barcodeEntities.RechercheColisFaite)
            {
                var searchPackageEntityAction = new SearchPackageEntities
                {
                    UseContext = this.SearchAssociateEntitiesUsingContext,
                };
                var pResponse = searchPackageEntityAction.Do(context);
                if (!pResponse.Succeeded)
                    return pResponse;
            }

            // The tracked-point and address searches continue in AddSearchEntities1 with the same
            // rule of flag and done-flag.
            return this.AddSearchEntities1(barcodeEntities, context);
        }

        private IWorkflowResponse AddSearchEntities1(IDispatchMobileEntities barcodeEntities, WorkflowContext context)
        {
            //SearchTrackedPointEntities
            if (this.SearchAssociateTrackedPointEntities && !barcodeEntities.RecherchePointDePassageFaite)
            {
                SearchTrackedPointEntities searchTrackedPointEntity = new SearchTrackedPointEntities();
                IWorkflowResponse pResponse = searchTrackedPointEntity.Do(context);

                if (!pResponse.Succeeded)
                    return pResponse;
            }

            //SearchAddressEntities
            if (this.SearchAssociateAddressEntities &&
                !barcodeEntities.RechercheAdresseFaite)
            {
                // The address search object is stored in a variable named like the package search,
                // but it is a SearchAddressEntities instance.
                var searchPackageEntityAction = new SearchAddressEntities();
                var pResponse = searchPackageEntityAction.Do(context);

                if (!pResponse.Succeeded)
                    return pResponse;
            }

            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// Processes the barcode once the entities are decoded and searched.
        /// </summary>
        /// <param name="barcodeEntities">The barcode entities.</param>
        /// <param name="context">The context.</param>
        /// <returns>The response.</returns>
        private IWorkflowResponse ProcessDecodedBarcode(IDispatchMobileEntities barcodeEntities,
            WorkflowContext context)
        {
            if (this.AlwaysCreateOperation)
            {
                // The entities are added as an operation whatever the action is. The context
                // decides whether operations are sent immediately.
                Frame.AddEntities(context, barcodeEntities, context.SendsOperationsImmediately);
                return new WorkflowResponse { Succeeded = true };
            }

            // With no action defined on the frame, the entities stay only where Process placed
            // them and no operation is created.
            if (context.GetCurrentFrame().ActionARealiser == ActionARealiserEnum.NonDefini)
            {
                return new WorkflowResponse { Succeeded = true };
            }

            if (Extension.Any(context.GetCurrentFrame().ActionARealiser, ActionARealiserEnum.WaypointTracking))
            {
                // Waypoint tracking is handed to SetFromBarcodeData with the same decoding
                // options, the same data source and the same keep-in-context flag. Its
                // ProcessDecodedBarcode result is returned as is.
                return new SetFromBarcodeData
                {
                    OnBarcodeDecodingFailed = this.OnBarcodeDecodingFailed,
                    BarcodeEntityBusinessObject = this.BarcodeEntityBusinessObject,
                    SpecificBarcodePatterns = this.SpecificBarcodePatterns,
                    DataSource = this.DataSource,
                    DecodeBarcodeUsingKnownFormats = this.DecodeBarcodeUsingKnownFormats,
                    TrimValuesInsideBarcode = this.TrimValuesInsideBarcode,
                    RemoveWhiteSpaceInsideBarcode = this.RemoveWhiteSpaceInsideBarcode,
                    SpecificBarcodeConfigurationName = this.SpecificBarcodeConfigurationName,
                    KeepBarcodeInContext = this.KeepBarcodeInContext
                }.ProcessDecodedBarcode(barcodeEntities, context);
            }

            // A cancel-scan action removes a previously scanned entity instead of adding a new
            // one.
            if (context.GetCurrentFrame().ActionARealiser == ActionARealiserEnum.ScanAnnulation)
            {
                // We do not add the entity, we cancel the scanned one
                return CancelScan(barcodeEntities, context);
            }

            // Actions other than the three mission and package-order actions add the entities as a
            // new operation.
            if (!Extension.Any(context.GetCurrentFrame().ActionARealiser,
                                                    ActionARealiserEnum.CreerMission,
                                                    ActionARealiserEnum.AjouterColisOrdre,
                                                    ActionARealiserEnum.ModifierColisOrdre))
            {
                Frame.AddEntities(context, barcodeEntities, context.SendsOperationsImmediately);
            }
            else if (Extension.Any(this.BarcodeEntityBusinessObject, ElementMetierEnum.UnColis, ElementMetierEnum.NonDefini))
            {
                PackageRequestFilters.ProcessPackage(barcodeEntities, context, false, null);
                // Package processing can replace the frame's entities, so IsScan and ScanForce are
                // copied onto the frame's current entities when they are dispatch mobile entities.
                var mobileContext = context.GetCurrentFrame().GetEntities()
                        as IDispatchMobileEntities;
                if (mobileContext != null)
                {
                    mobileContext.IsScan = barcodeEntities.IsScan;
                    mobileContext.ScanForce = barcodeEntities.ScanForce;
                }
            }
            return new WorkflowResponse { Succeeded = true };
        }

        private static IWorkflowResponse CancelScan(IDispatchMobileEntities barcodeEntities, WorkflowContext context)
        {
            // Holds the lock on the screen's workflow contexts for the whole search, so frames and
            // operations are read and changed under that lock.
            SerializableWorkflowContexts contexts = context.Screen.WorkflowContexts;
            lock (contexts)
            {
                return CancelScannedEntities(contexts, barcodeEntities, context);
            }
        }

        private static IWorkflowResponse CancelScannedEntities(SerializableWorkflowContexts contexts,
            IDispatchMobileEntities barcodeEntities, WorkflowContext context)
        {
            bool found = false;

            // Walks the frames from the last one to the first and checks each operation for an
            // entity that matches the scanned barcode.
            foreach (Frame frame in contexts.Frames.AsEnumerable().Reverse())
            {
                for (int i = 0; i < frame.Operations.Count; i++)
                {
                    // Only entities that are IDispatchMobileEntities are considered. A match on
                    // the raw barcode or on any package barcode triggers the cancel handlers.
                    if (frame.Operations[i].Entities.Any(e => e is IDispatchMobileEntities &&
                        EntityExistsInTheContext((IDispatchMobileEntities)e, barcodeEntities)))
                    {
                        // Each matching operation runs the handlers again, so a barcode present in
                        // two operations is handled twice. The first handler failure aborts the
                        // walk.
                        var cancelResponse = CurrentContextHandlers(barcodeEntities, context);
                        if (!cancelResponse.Succeeded)
                            return cancelResponse;

                        found = true;
                    }
                }

                // A frame whose direction is RetroactifSurLeContexteParent ends the walk after its
                // own operations are checked: older frames are not searched, and the result
                // depends only on whether a match was found so far.
                if (frame.SensAction == SensActionARealiserEnum.RetroactifSurLeContexteParent)
                {
                    if (!found)
                    {
                        return new WorkflowResponse
                        {
                            Succeeded = false,
                            IsUserError = true,
                            UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037941614)
                        };
                    }

                    return new WorkflowResponse { Succeeded = true };
                }
            }

            // When the walk reaches the first frame without finding a match, a user error with the
            // not-found message is returned.
            if (!found)
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    IsUserError = true,
                    UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037941614)
                };
            }

            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// Shows the localized invalid-barcode message in an error dialog and returns the dialog's
        /// response. It is static and internal so that other actions can call it.
        /// </summary>
        internal static IWorkflowResponse ShowInvalidBarcodeDialog(WorkflowContext context)
        {
            return ShowDialog.ShowErrorDialog(context,
                EmbeddedLocalization.GetTranslation(StreamStateHolder.GetString(-2037941573), context));
        }

        /// <summary>
        /// Plays the invalid sound and cancels the given entities.
        /// </summary>
        /// <param name="entities">The entities.</param>
        /// <param name="context">The context.</param>
        private void LogActionError(IEntities entities, WorkflowContext context)
        {
            // The sound plays first. Then the given entities are cancelled, honouring the
            // auto-refresh option.
            WorkflowEngine.PlatformSpecific.PlayInvalidSound(context);
            IWorkflowResponse cancelLastEntities = CancelLastEntities.CancelEntitiesAction(
                context, this.DataSource, this.DisableFormAutoRefresh, entities);

            // A failed cancel is only logged. The caller still returns its own response, so the
            // cancel error never replaces it.
            if (!cancelLastEntities.Succeeded)
                cancelLastEntities.LogAsError(context);
        }

        private static bool EntityExistsInTheContext(IDispatchMobileEntities entity, IDispatchMobileEntities barcode)
        {
            // For example, a barcode equal to the operation's raw barcode matches. So does one
            // equal to the BarCode of any of its packages. A null or empty package list only
            // allows the raw-barcode match.
            return entity.BarcodeRaw == barcode.BarcodeRaw ||
                (!entity.Packages.IsCollectionNullOrEmpty() &&
                entity.Packages.Any(p => p.BarCode == barcode.BarcodeRaw));
        }

        private static IWorkflowResponse CurrentContextHandlers(IDispatchMobileEntities barcodeEntities,
            WorkflowContext context)
        {
            // Runs NewPackageEntity against the context. The scan flags are copied to the frame's
            // resulting entities only when it succeeds, and its response is returned either way.
            var sccHandlers = new NewPackageEntity().Do(context);
            if (sccHandlers.Succeeded)
            {
                var mobileContext = context.GetCurrentFrame().GetEntities()
                        as IDispatchMobileEntities;
                if (mobileContext != null)
                {
                    mobileContext.IsScan = barcodeEntities.IsScan;
                    mobileContext.ScanForce = barcodeEntities.ScanForce;
                }
            }
            return sccHandlers;
        }

        /// <summary>
        /// Verifies if the package has already been scanned in a mobile dispatch.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="barcode">The barcode.</param>
        /// <returns>If the package already exists.</returns>
        private static WorkflowResponse<bool> AlreadyExists(WorkflowContext context, IDispatchMobileEntities barcode)
        {
            // Waypoint actions are checked against the waypoint packages. Every other action is
            // checked against the regular packages.
            if (Extension.IsWaypointAction(context.GetCurrentFrame().ActionARealiser))
            {
                return BarcodeToEntities.AlreadyExistsOnWayPointsPackages(context, barcode);
            }
            return BarcodeToEntities.AlreadyExistsOnPackages(context, barcode);
        }

        private static WorkflowResponse<bool> AlreadyExistsOnPackages(WorkflowContext context, IDispatchMobileEntities barcode)
        {
            // With no packages there is nothing to compare, so the result is not processed and not
            // an error.
            if (barcode.Packages.IsCollectionNullOrEmpty())
                return new WorkflowResponse<bool> { Succeeded = true, Data = false };

            // Pickup and delivery actions each use their own package check with the context. Any
            // other action derives a package state code from the current frame and asks whether
            // any package was already processed with that code.
            if (Extension.IsPickupParcel(context.GetCurrentFrame().ActionARealiser))
            {
                // A single package that is already picked up is enough to report the whole scan as
                // already processed.
                if (barcode.Packages.Any(p => p.IsAlreadyPickedUp(context)))
                {
                    return new WorkflowResponse<bool> { Succeeded = true, Data = true };
                }
            }
            else if (Extension.IsDeliveryParcel(context.GetCurrentFrame().ActionARealiser))
            {
                if (barcode.Packages.Any(p => p.IsAlreadyDelivered(context)))
                {
                    return new WorkflowResponse<bool> { Succeeded = true, Data = true };
                }
            }
            else
            {
                string packageType = SubstateResolver.GetPackageStateCode(context.GetCurrentFrame());
                if (barcode.Packages.Any(p => p.IsAlreadyProcessedAs(packageType)))
                {
                    return new WorkflowResponse<bool> { Succeeded = true, Data = true };
                }
            }
            return new WorkflowResponse<bool> { Succeeded = true, Data = false };
        }

        private static WorkflowResponse<bool> AlreadyExistsOnWayPointsPackages(WorkflowContext context, IDispatchMobileEntities barcode)
        {
            // With no waypoint packages, the result is not processed.
            if (barcode.WayPointPackages.IsCollectionNullOrEmpty())
                return new WorkflowResponse<bool> { Succeeded = true, Data = false };

            // Pickup, delivery and anomaly actions each test their own waypoint package flag, and
            // any package with that flag set gives true. These checks run in that order, so the
            // first matching kind of action decides.
            if (Extension.IsPickupParcel(context.GetCurrentFrame().ActionARealiser))
            {
                var response = new WorkflowResponse<bool>
                {
                    Succeeded = true,
                    Data = barcode.WayPointPackages.Any(x => x.IsPickedUp)
                };
                return response;
            }
            if (Extension.IsDeliveryParcel(context.GetCurrentFrame().ActionARealiser))
            {
                var response = new WorkflowResponse<bool>
                {
                    Succeeded = true,
                    Data = barcode.WayPointPackages.Any(x => x.IsDelivered)
                };
                return response;
            }
            if (Extension.IsWaypointParcelAnomaly(context.GetCurrentFrame().ActionARealiser))
            {
                var response = new WorkflowResponse<bool>
                {
                    Succeeded = true,
                    Data = barcode.WayPointPackages.Any(x => x.HasAnomaly)
                };
                return response;
            }
            return new WorkflowResponse<bool> { Succeeded = true, Data = true };
        }
        #endregion
    }
}
