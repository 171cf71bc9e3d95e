/*
 * Builds, validates and saves the custom transport parameters of the current workflow missions, in
 * customer, service and subcontractor groups. GetViewToDisplay reads the current missions and runs
 * the configuration download action. It then builds a ViewModel from the first mission and stores
 * it in the viewModel field. FillData calls the derived FillViewModel first. If a view model
 * exists, it checks mandatory values and writes the three groups back to the current frame as
 * order parameter lists. Inside the ViewModel, each group is filtered through the Sauf and
 * Uniquement code lists and wrapped in CustomParameterViewModel items, which carry the edited
 * values back out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using TorreRix.Engine.Actions;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Controls;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels;
using Newtonsoft.Json;

namespace TorreRix.Engine.Controls.DispatchMobile
{
    /// <summary>
    ///     Implementation pour afficher une liste de paramètres de transport personnalisés.
    /// </summary>
    public abstract partial class CustomTransportParameterListBoxAbstract : FlowControl, ISlidableControl, ISizableControl, IHeightControl, IUserInputControl
    {
        /// <summary>
        /// Shared state between GetViewToDisplay, which is the only shown code that assigns it, and
        /// FillData and the Check methods, which read it. While it is null, FillData skips
        /// validation and frame writes. It is excluded from XML and JSON serialization.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        private ViewModel viewModel;

        #region Constructors

        /// <summary>
        /// Constructeur de la classe <see cref="CustomTransportParameterListBoxAbstract"/>.
        /// </summary>
        protected CustomTransportParameterListBoxAbstract()
        {
            // Sets the default to true, so a definition that omits the attribute still selects the
            // text on focus.
            ToutSelectionnerAuFocus = true;
        }
        #endregion

        #region Overrides of FlowControl

        /// <summary>
        /// The overload that takes a list of view models is not supported by this control and
        /// always throws.
        /// </summary>
        internal override IWorkflowResponse FillData(FillDataContext workflowContext, System.Collections.IList viewModels)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Uses one pooled builder for all three groups, so error lines appear in customer,
        /// service, subcontractor order. CheckParamsErrorHandling formats the builder into a string
        /// before the finally block returns it to the pool, so the builder's contents are no longer
        /// needed once it is released.
        /// </summary>
        private WorkflowResponse CheckParams(WorkflowContext context)
        {
            StringBuilder errors = StringBuilderPool.Shared.Get();
            try
            {
                CheckCustomerParams(errors);
                CheckServiceParams(errors);
                CheckSubcontractorParams(errors);

                return CheckParamsErrorHandling(context, errors);
            }
            finally
            {
                StringBuilderPool.Shared.Return(errors);
            }
        }

        /// <summary>
        /// Appends one "- Label" line per customer parameter that fails IsValueValid. The builder
        /// is shared with the other two checks, so only the first failing parameter across all
        /// groups gets the leading blank line. That line puts the list on a new line after the
        /// heading's colon, for example an empty builder with missing labels A and B becomes
        /// newline, "- A", "- B".
        /// </summary>
        private void CheckCustomerParams(StringBuilder errors)
        {
            foreach (ViewModel.CustomParameterViewModel report in viewModel.CustomerParams)
            {
                if (!report.IsValueValid())
                {
                    if (errors.Length <= 0)
                    {
                        errors.AppendLine();
                    }

                    errors.AppendLine(string.Format(CultureInfo.InvariantCulture, "- {0}", report.Label));
                }
            }
        }

        /// <summary>
        /// Same rule as CheckCustomerParams for service parameters. The leading newline is skipped
        /// if a customer error was already appended.
        /// </summary>
        private void CheckServiceParams(StringBuilder errors)
        {
            foreach (ViewModel.CustomParameterViewModel report in viewModel.ServiceParams)
            {
                if (!report.IsValueValid())
                {
                    if (errors.Length <= 0)
                    {
                        errors.AppendLine();
                    }

                    errors.AppendLine(string.Format(CultureInfo.InvariantCulture, "- {0}", report.Label));
                }
            }
        }

        /// <summary>
        /// Same rule for subcontractor parameters. The leading newline is added only when neither
        /// earlier group reported an error.
        /// </summary>
        private void CheckSubcontractorParams(StringBuilder errors)
        {
            foreach (ViewModel.CustomParameterViewModel report in viewModel.SubcontractorParams)
            {
                if (!report.IsValueValid())
                {
                    if (errors.Length <= 0)
                    {
                        errors.AppendLine();
                    }

                    errors.AppendLine(string.Format(CultureInfo.InvariantCulture, "- {0}", report.Label));
                }
            }
        }

        /// <summary>
        /// An empty builder means every mandatory value is filled and the check succeeds. Otherwise
        /// the user sees an error dialog whose text is the translated heading, " :", then the
        /// accumulated lines, for example "Heading :" followed by "- A". The dialog's response is
        /// returned as is.
        /// </summary>
        private static WorkflowResponse CheckParamsErrorHandling(WorkflowContext workflowContext, StringBuilder errors)
        {
            if (errors.Length <= 0)
            {
                return new WorkflowResponse { Succeeded = true };
            }

            return ShowDialog.ShowErrorDialog(workflowContext, string.Format(CultureInfo.InvariantCulture, "{0} :{1}",
                EmbeddedLocalization.GetTranslation("WorkflowDialog_CustomerParameterMissingValue", workflowContext),
                errors));
        }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext)
        {
            if (workflowContext == null)
            {
                throw new ArgumentNullException(nameof(workflowContext));
            }

            // The derived class prepares its view model first, and a failure from it is returned
            // unchanged before anything is checked or written.
            IWorkflowResponse response = FillViewModel();
            if (!response.Succeeded)
            {
                return response;
            }

            // A null view model is not an error: the method still reports success without touching
            // the frame.
            if (viewModel != null)
            {
                // DisableInputValidity skips only the mandatory-value check. The lists below are
                // still written, blank mandatory values included.
                if (!workflowContext.DisableInputValidity)
                {
                    WorkflowResponse responseCheckParams = CheckParams(workflowContext);
                    if (!responseCheckParams.Succeeded)
                    {
                        return responseCheckParams;
                    }
                }

                // GetCustomOrderParameter also copies each item's edited Value into its cached
                // entry, so these calls save the user's edits as well as converting them.
                workflowContext.GetCurrentFrame().SetList(ElementMetierEnum.AttributParametresEdiClient, viewModel.CustomerParams.SafeConvertAll(item => item.GetCustomOrderParameter()));
                workflowContext.GetCurrentFrame().SetList(ElementMetierEnum.AttributParametresEdiPrestation, viewModel.ServiceParams.SafeConvertAll(item => item.GetCustomOrderParameter()));
                workflowContext.GetCurrentFrame().SetList(ElementMetierEnum.AttributParametresEdiSousTraitant, viewModel.SubcontractorParams.SafeConvertAll(item => item.GetCustomOrderParameter()));
            }
            return new WorkflowResponse()
            {
                Succeeded = true
            };
        }

        /// <remarks> La méthode FillViewModel doit être implémentée par chaque classe dérivée</remarks>
        protected abstract IWorkflowResponse FillViewModel();

        protected WorkflowResponse<ViewModel> GetViewToDisplay(WorkflowContext workflowContext)
        {
            if (workflowContext == null)
            {
                throw new ArgumentNullException(nameof(workflowContext));
            }

            // A failure reading the current missions is wrapped into the typed response so its
            // error travels back to the caller.
            WorkflowResponse<List<Mission>> getMissionsResponse = OrderStateLabels.SafeGetCurrentMissions(workflowContext);
            if (!getMissionsResponse.Succeeded)
            {
                return new WorkflowResponse<ViewModel>(getMissionsResponse);
            }

            // With no mission there is no reference mission to read config codes from, so a
            // warning key is returned instead.
            if (getMissionsResponse.Data.SafeListCount() <= 0)
            {
                return new WorkflowResponse<ViewModel>
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = "WorkflowWarning_CustomTransportParameterListBoxAbstract_MissingMission"
                };
            }

            // The configuration download must succeed before the view model is built. Any failure
            // is propagated as is.
            IWorkflowResponse downloadCustomParametersConfigurationResponse = TypeHolder.ExecuteAction(typeof(DownloadCustomTransportParametersConfiguration), workflowContext);
            if (!downloadCustomParametersConfigurationResponse.Succeeded) 
            {
                return new WorkflowResponse<ViewModel>(downloadCustomParametersConfigurationResponse);
            }

            // The first mission is the reference whose config codes drive which parameter groups
            // get loaded.
            Mission referenceMission = getMissionsResponse.Data.SafeFirstItem();

            // With several missions, one view model edits them all, so they must share all three
            // config codes. The checks run customer, service, subcontractor, and the first
            // mismatch returns its own key. For example, customer codes "A" and "B" fail at the
            // first check. The comparison is ordinal string inequality, so two null codes count as
            // equal.
            if (getMissionsResponse.Data.SafeListCount() > 1)
            {
                string firstCustomerParameterConfigCode = referenceMission.CustomerParameterConfigCode;
                if (getMissionsResponse.Data.Any(item => item.CustomerParameterConfigCode != firstCustomerParameterConfigCode))
                {
                    return new WorkflowResponse<ViewModel>
                    {
                        Succeeded = false,
                        UserFriendlyErrorMessage = "WorkflowWarning_CustomTransportParameterListBoxAbstract_MultipleMissionCustomerParameterConfigCodeNotSupported"
                    };
                }

                string firstServiceParameterConfigCode = referenceMission.ServiceParameterConfigCode;
                if (getMissionsResponse.Data.Any(item => item.ServiceParameterConfigCode != firstServiceParameterConfigCode))
                {
                    return new WorkflowResponse<ViewModel>
                    {
                        Succeeded = false,
                        UserFriendlyErrorMessage = "WorkflowWarning_CustomTransportParameterListBoxAbstract_MultipleMissionServiceParameterConfigCodeNotSupported"
                    };
                }

                string firstSubcontractorParameterConfigCode= referenceMission.SubcontractorCodeConfigEdi;
                if (getMissionsResponse.Data.Any(item => item.SubcontractorCodeConfigEdi != firstSubcontractorParameterConfigCode))
                {
                    return new WorkflowResponse<ViewModel>
                    {
                        Succeeded = false,
                        UserFriendlyErrorMessage = "WorkflowWarning_CustomTransportParameterListBoxAbstract_MultipleMissionSubcontractorCodeConfigEdiNotSupported"
                    };
                }
            }

            // Keeps the view model in the field so FillData can later validate and save it, and
            // also returns it to the caller.
            viewModel = new ViewModel(referenceMission, this, workflowContext);
            return new WorkflowResponse<ViewModel>
            {
                Succeeded = true,
                Data = viewModel
            };
        }
        #endregion

        #region Properties

        /// <summary>
        /// Obtient ou définit le préfixe utilisé pour filtrer les paramètres personnalisés à afficher.
        /// </summary>
        [XmlAttribute]
        public string FiltrerPrefix { get; set; }

        /// <summary>
        /// Obtient ou définit les paramètres personnalisés comme liste de code à afficher.
        /// </summary>
        [XmlAttribute]
        public string Uniquement { get; set; }

        /// <summary>
        /// Obtient ou définit les paramètres personnalisés comme liste de code à masquer.
        /// </summary>
        [XmlAttribute]
        public string Sauf { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether masquer parametres client.
        /// </summary>
        [XmlAttribute]
        public bool MasquerParametresClient { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether masquer parametres prestation.
        /// </summary>
        [XmlAttribute]
        public bool MasquerParametresPrestation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether masquer parametres sous traitant.
        /// </summary>
        [XmlAttribute]
        public bool MasquerParametresSousTraitant { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether masquer le header.
        /// </summary>
        [XmlAttribute]
        public bool MasquerEntete { get; set; }

        /// <summary>
        /// Obtient ou définit si le texte est tout sélectionné au focus.
        /// </summary>
        [XmlAttribute] public bool ToutSelectionnerAuFocus { get; set; }

        /// <summary>
        /// Gets ou sets le nom d'affichage.
        /// </summary>
        [XmlAttribute]
        public string DisplayName { get; set; }

        /// <summary>
        /// Raw height text that may contain workflow tags. It is only meaningful through
        /// ComputedFixedHeight.
        /// </summary>
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string FixedHeight { get; set; }

        /// <summary>
        /// Resolves tags against DataSource in a new workflow context on every read, then converts
        /// through FlowNumeric to a nullable int.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public int? ComputedFixedHeight => (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), FixedHeight, DataSource);

        /// <summary>
        /// Raw percentage text with possible tags, resolved by ComputedHeightPercent.
        /// </summary>
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string HeightPercent { get; set; }

        /// <summary>
        /// Evaluated on each access like ComputedFixedHeight, so tag values are read at the time of
        /// use.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public int? ComputedHeightPercent => (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), HeightPercent, DataSource);

        [XmlAttribute]
        public bool AutoHeight { get; set; }
        #endregion

        #region ViewModel
        public sealed partial class ViewModel : ViewModelBase
        {
            #region Constructors

            internal ViewModel(Mission referenceMission, CustomTransportParameterListBoxAbstract workflowInstance, WorkflowContext workflowContext) : base(workflowContext)
            {
                ReferenceMission = referenceMission;
                WorkflowInstance = workflowInstance;

                // Both lists are resolved for tags and then split on the '¤' separator. Sauf gives
                // the codes to hide and Uniquement the only codes to keep, and both are shared by
                // all three groups.
                List<string> masquerSpecifiqueCollection = WorkflowEngine.ReplaceTagsInternal(workflowContext, workflowInstance.Sauf, WorkflowInstance.DataSource).SplitStrings('¤', true, false);
                List<string> conserverSpecifiqueCollection = WorkflowEngine.ReplaceTagsInternal(workflowContext, workflowInstance.Uniquement, WorkflowInstance.DataSource).SplitStrings('¤', true, false);
                // With MasquerEntete set, the header stays null instead of holding the translated
                // group title.
                CustomerParamsHeader = workflowInstance.MasquerEntete ? null : EmbeddedLocalization.GetTranslation("Workflow_Form_CustomTransportParameterListBoxAbstract_CustomerParams", workflowContext);
                this.CustomerParams = new List<CustomParameterViewModel>();
                // The list is created empty first, so a hidden group or a blank config code leaves
                // an empty list. Validation and FillData then find nothing to check or save for
                // that group.
                if (!WorkflowInstance.MasquerParametresClient && !ReferenceMission.CustomerParameterConfigCode.IsNullOrWhiteSpace())
                {
                    LoadCustomerParameters(masquerSpecifiqueCollection, conserverSpecifiqueCollection, workflowContext);
                }

                ServiceParamsHeader = workflowInstance.MasquerEntete ? null : EmbeddedLocalization.GetTranslation("Workflow_Form_CustomTransportParameterListBoxAbstract_ServiceParams", workflowContext);
                ServiceParams = new List<CustomParameterViewModel>();
                // Same loading rule for the service group, keyed on the reference mission's
                // service config code.
                if (!WorkflowInstance.MasquerParametresPrestation && !ReferenceMission.ServiceParameterConfigCode.IsNullOrWhiteSpace())
                {
                    LoadServiceParameters(masquerSpecifiqueCollection, conserverSpecifiqueCollection, workflowContext);
                }

                SubcontractorParamsHeader = workflowInstance.MasquerEntete ? null : EmbeddedLocalization.GetTranslation("Workflow_Form_CustomTransportParameterListBoxAbstract_SubcontractorParams", workflowContext);
                SubcontractorParams = new List<CustomParameterViewModel>();
                // Same loading rule for the subcontractor group, keyed on
                // SubcontractorCodeConfigEdi.
                if (!WorkflowInstance.MasquerParametresSousTraitant && !ReferenceMission.SubcontractorCodeConfigEdi.IsNullOrWhiteSpace())
                {
                    LoadSubcontractorParameters(masquerSpecifiqueCollection, conserverSpecifiqueCollection, workflowContext);
                }
            }
            #endregion

            #region Private Method

            /// <summary>
            /// Détermine si le paramètre client doit être ajouté au modèle de vue en fonction des options fournies.
            /// </summary>
            /// <param name="cp">Le paramètre personnalisé à valider.</param>
            /// <param name="toExclude">Liste des codes de paramètres personnalisés à exclure.</param>
            /// <param name="toInclude">Liste des codes de paramètres personnalisés à inclure.</param>
            /// <returns>True si le paramètre personnalisé doit être ajouté au modèle de vue; False autrement.</returns>
            private static bool IsParameterValid(CustomParameter cp, ICollection<string> toExclude,
                ICollection<string> toInclude)
            {
                // A parameter marked Hidden for mobile is never shown, whatever the code lists
                // say.
                if (CustomParameterRight.Hidden == cp.MobileVisibility)
                {
                    return false;
                }
                // Exclusion is checked before inclusion, so a code listed in both is hidden. For
                // example, with Sauf "A" and Uniquement "A¤B", A is rejected, B is accepted and C
                // is rejected.
                if (!toExclude.IsCollectionNullOrEmpty() && toExclude.SafeContains(cp.Code, true))
                {
                    return false;
                }
                // An empty include list places no restriction. A non-empty one rejects every code
                // it does not contain.
                if (!toInclude.IsCollectionNullOrEmpty() && !toInclude.SafeContains(cp.Code, true))
                {
                    return false;
                }
                return true;
            }
            #endregion

            #region Properties

            public List<CustomParameterViewModel> CustomerParams { get; private set; }
            public string CustomerParamsHeader { get; private set; }
 
            public List<CustomParameterViewModel> ServiceParams { get; private set; }
            public string ServiceParamsHeader { get; private set; }

            public List<CustomParameterViewModel> SubcontractorParams { get; private set; }
            public string SubcontractorParamsHeader { get; private set; }
            /// <summary>
            /// The first current mission. Its config codes chose which groups were loaded.
            /// </summary>
            internal Mission ReferenceMission { get; private set; }
            internal CustomTransportParameterListBoxAbstract WorkflowInstance { get; private set; }
            #endregion

            #region CustomParameterViewModel
            public sealed class CustomParameterViewModel
            {
                #region Constructors

                /// <summary>
                /// The current argument is the stored order value for this parameter, or null when
                /// none exists yet. That choice decides both the initial Value and how
                /// GetCustomOrderParameter saves.
                /// </summary>
                internal CustomParameterViewModel(CustomParameter cp, Mission m, CustomOrderParameterCache current)
                {
                    Mission = m;
                    CustomOrderParameter = current;
                    this.CustomParameter = cp;
                    // Writable only when the parameter allows free input and has Write visibility.
                    // A Write parameter without free input is therefore neither writable nor
                    // read-only.
                    this.CanWrite = CustomParameter.FreeInput && CustomParameter.MobileVisibility == CustomParameterRight.Write;
                    this.FreeInput = this.CustomParameter.FreeInput;
                    this.Mandatory = this.CustomParameter.Mandatory;
                    this.IsReadonly = CustomParameter.MobileVisibility == CustomParameterRight.ReadOnly;
                    this.Type = this.CustomParameter.ParameterType;
                    // Falls back to the code when no label is configured, so error lines always
                    // have some text.
                    this.Label = this.CustomParameter.Label ?? this.CustomParameter.Code;
                    // A stored value wins over the default even when it is empty, because only the
                    // presence of the cache entry is tested.
                    this.Value = current != null ? CustomOrderParameter.Value : CustomParameter.DefaultValue;
                    this.ExhaustiveValues = new List<FixedValueViewModel>();
                    if (!this.CustomParameter.ExhaustiveValues.IsCollectionNullOrEmpty())
                    {
                        foreach (var value in this.CustomParameter.ExhaustiveValues)
                        {
                            this.ExhaustiveValues.Add(new FixedValueViewModel(value));
                        }
                    }
                    // A mandatory fixed-choice parameter with a blank value gets the first allowed
                    // value, so it passes IsValueValid. For example, values X and Y with no stored
                    // or default value start at X.
                    if (this.CustomParameter.Mandatory &&
                        !this.CustomParameter.FreeInput &&
                        this.Value.IsNullOrWhiteSpace() &&
                        !this.ExhaustiveValues.IsCollectionNullOrEmpty())
                    {
                        this.Value = this.ExhaustiveValues[0].Value;
                    }
                }
                #endregion
                #region public Props

                public bool FreeInput { get; private set; }
                public bool Mandatory { get; private set; }
                public bool IsReadonly { get; private set; }
                public bool CanWrite { get; private set; }

                public CustomParameterType Type { get; private set; }
                public string Label { get; private set; }
                public string Value { get; set; }
                public List<FixedValueViewModel> ExhaustiveValues { get; set; }
                #endregion

                #region Méthodes publiques
                /// <summary>
                /// The pattern gives year-month-day, a literal T, a 24-hour time with milliseconds,
                /// and the K offset. K is "Z" for UTC, an offset such as "+01:00" for local times,
                /// and empty for unspecified kinds.
                /// </summary>
                public static readonly string DateTimeFormat = "yyyy-MM-ddTHH:mm:ss.fffK";

                /// <summary>
                /// Méthode permettant la vérification, avant la validation du formulaire, complète de la valeur
                /// associé au paramètre personnalisé client lorsqu'il est obligatoire.
                /// </summary>
                internal bool IsValueValid()
                {
                    // Only mandatory parameters are checked. Whitespace counts as missing.
                    if (this.Mandatory)
                    {
                        return !this.Value.IsNullOrWhiteSpace();
                    }

                    return true;
                }

                /// <summary>
                /// An existing cache entry is updated in place, possibly with a null Value, and
                /// returned. Otherwise a new entry is built from the mission id and the parameter's
                /// own Label rather than the code fallback, with null turned into an empty string.
                /// </summary>
                internal CustomOrderParameterCache GetCustomOrderParameter()
                {
                    if (CustomOrderParameter != null)
                    {
                        CustomOrderParameter.Value = Value;
                        return CustomOrderParameter;
                    }

                    return new CustomOrderParameterCache
                    {
                        InternalOrderId = Mission.InternalMissionID,
                        Label = CustomParameter.Label,
                        ParameterId = CustomParameter.Id,
                        Value = Value ?? string.Empty
                    };
                }
                #endregion
                #region Private Members

                /// <summary>
                /// Null when the mission had no stored value for this parameter.
                /// GetCustomOrderParameter then creates a new entry instead.
                /// </summary>
                internal CustomOrderParameterCache CustomOrderParameter { get; private set; }
                internal CustomParameter CustomParameter { get; private set; }
                internal Mission Mission { get; private set; }
                #endregion

                public sealed class FixedValueViewModel
                {
                    #region Constructors

                    /// <summary>
                    /// Wraps one allowed value. DisplayName adds the comment when it is not blank,
                    /// for example value "01" with comment "Urgent" shows "01 - Urgent", while
                    /// Value stays "01".
                    /// </summary>
                    internal FixedValueViewModel(CustomParameterValue v)
                    {
                        this.CustomParameterValue = v;
                        this.Value = this.CustomParameterValue.Value;
                        DisplayName = !this.CustomParameterValue.Comment.IsNullOrWhiteSpace() ? string.Format(CultureInfo.InvariantCulture, "{0} - {1}", this.CustomParameterValue.Value, this.CustomParameterValue.Comment) : this.CustomParameterValue.Value;
                    }
                    #endregion

                    public string Value { get; private set; }
                    public string DisplayName { get; private set; }

                    internal CustomParameterValue CustomParameterValue { get; private set; }
                }
            }
            #endregion
        }
        #endregion
    }
}
