namespace TorreRix.Engine.Controls
{
    using TorreRix.Engine.Actions;
    using TorreRix.Engine.Core;
    using TorreRix.Engine.Core.Attributes;
    using TorreRix.Engine.Core.ExtensionMethods;
    using TorreRix.Engine.Core.Interfaces;
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Xml.Serialization;
    using TorreRix.Engine.Tools;
    using Newtonsoft.Json;

    /// <summary>
    /// Class au-dessus des contrôles numériques des IHM.
    /// </summary>
    /// <remarks>Créer ce contrôle abstrait nous permet d'avoir la même API pour tous nos textbox numériques sans répéter le code.</remarks>
    public abstract class NumericTextBoxAbstract : TextBoxBaseAbstract, IXmlAttributedSettings, IAutoWidth
    {
        #region "[Attributs]"

        /// <summary>
        /// Valeur courrante de l'utilisateur.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        private FlowNumeric? currentUserInput;

        /// <summary>
        /// Label courrant du contrôle.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        private string? currentWatermark;

        #endregion

        #region "[Propriétés]"

        /// <summary>
        /// Gets or sets le nombre de décimal à afficher dans la tbx.
        /// </summary>
        [XmlAttribute("NombreDecimal")]
        [DefaultValue(0)]
        public int NombreDecimal
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets la valeur ou le tag mineure.
        /// </summary>
        [XmlAttribute("Minimum")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string? Minimum
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets la valeur ou le tag maximum.
        /// </summary>
        [XmlAttribute("Maximum")]
        [EditorBrowsable(EditorBrowsableState.Never)]

        public string? Maximum

        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets la valeur ou le tag d'incrémentation.
        /// </summary>
        [XmlAttribute("Incrementation")]
        [DefaultValue(1)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public decimal Incrementation
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating the valeur initiale du TextBox.
        /// </summary>
        [XmlAttribute("ValeurInitiale")]
        [EditorBrowsable(EditorBrowsableState.Never)]

        public string? ValeurInitiale
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets la valeur à utiliser pour remplir l'objet métier.
        /// </summary>
        [XmlAttribute("BusinessObjectValue")]
        public string? BusinessObjectValue
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating the Valeur possibles pour l'élément métier.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(ElementMetierEnum.NonDefini)]
        public ElementMetierEnum ElementMetierDescription
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets le type d'initialisation.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(TypeInitialisationEnum.Libre)]
        public TypeInitialisationEnum TypeInitialisationDescription
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating the Action sur l'evenement de control value validated.
        /// </summary>
        [XmlAttribute("OnControlValueValidated")]
        public string? OnControlValueValidated
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating the action qui se passe quand le curseur de souris sort de la zone.
        /// </summary>
        [XmlAttribute("ActionSortieCurseur")]
        public string? ActionSortieCurseur
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating the action du bouton entrée.
        /// </summary>
        [XmlAttribute("ActionToucheEntree")]
        public string? ActionToucheEntree
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating the action sur l'evenement de control value format error.
        /// </summary>
        [XmlAttribute("OnControlValueFormatError")]
        public string? OnControlValueFormatError
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating the ajout de valeur a l'objet metier .
        /// </summary>
        [XmlAttribute("AppendBusinessObjectValues")]
        [DefaultValue(false)]
        public bool AppendBusinessObjectValues
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating the option pour surligner le texte des la prise de focus.
        /// </summary>
        [XmlAttribute("ToutSelectionnerAuFocus")]
        [DefaultValue(true)]
        public bool ToutSelectionnerAuFocus
        {
            get;
            set;
        }

        /// <summary>
        /// Sets la valeur courante du textbox.
        /// </summary>
        /// <value>La valeur assigné au textbox.</value>
        [JsonIgnore]
        [WorkflowControlPropertyWriteAccess(true)]
        [XmlIgnore]
        internal decimal? CurrentValue
        {
            set
            {
                // Setting the value also refreshes the cached input and pushes it to the visible
                // control. Null is accepted and clears the field.
                currentUserInput = (FlowNumeric)value;
                SetUserInput(currentUserInput);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the Largeur automatique.
        /// </summary>
        [XmlAttribute("AutoWidth")]
        [EditorBrowsable(EditorBrowsableState.Never)]

        public string? AutoWidth
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether la Largeur est auto.
        /// </summary>
        /// <returns>true/false.</returns>
        [JsonIgnore]
        [XmlIgnore]
        public bool ComputedAutoWidth
        {
            get
            {
                if (AutoWidth is not null)
                {
                    var workflowContext = CreateWorkflowContext();
                    // AutoWidth may hold tags. They are resolved on every read, and the result is
                    // false when the property is unset.
                    return (bool)FlowBoolean.FromString(WorkflowEngine.ReplaceTagsInternal(workflowContext, AutoWidth, DataSource), false);
                }
                else
                {
                    return false;
                }
            }
        }

        #endregion

        /// <summary>
        /// Méthode pour initialiser le watermark.
        /// </summary>
        /// <param name="text">texte affiché dans le watermark.</param>
        protected abstract void SetWatermark(string? text);

        /// <summary>
        /// Méthode pour retourner la donnée utilisateur.
        /// </summary>
        /// <returns>Valeur numérique saisie par l'utilisateur.</returns>
        protected abstract FlowNumeric? GetUserInput();

        /// <summary>
        /// Méthode pour assigner la valeur dans le contrôle.
        /// </summary>
        /// <param name="value">Valeur à attribuer à au contrôle.</param>
        protected abstract void SetUserInput(FlowNumeric? value);

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericTextBoxAbstract" /> class.
        /// </summary>
        protected NumericTextBoxAbstract()
        {
            ToutSelectionnerAuFocus = true;
            // The default range is plus or minus eleven nines. The bounds are stored as strings
            // because they may hold tags that are resolved when the value is checked.
            Minimum = "-99999999999";
            Maximum = "99999999999";
            Incrementation = 1;
            NombreDecimal = 0;
            TypeInitialisationDescription = TypeInitialisationEnum.Libre;
            ElementMetierDescription = ElementMetierEnum.NonDefini;
        }

        /// <inheritdoc/>
        internal override void ResetInternalFlagsBeforeAttach(WorkflowContext workflowContext)
        {
            // Clearing the cached watermark makes the next update push the resolved text again,
            // unless that text is itself null.
            currentWatermark = null;
            base.ResetInternalFlagsBeforeAttach(workflowContext);
        }

        /// <summary>
        /// Methode de conception pour initialiser le contrôle.
        /// </summary>
        /// <param name="workflowContext">context du workflow en cours.</param>
        /// <returns>résulat de l'intialisation.</returns>
        protected IWorkflowResponse InitNumericTextBox(WorkflowContext workflowContext)
        {
            if (workflowContext is null)
            {
                throw new ArgumentNullException(nameof(workflowContext));
            }

            // If the watermark cannot be resolved, initialisation stops and that failure is
            // returned. The cached watermark is left unchanged.
            var responseWatermarkText = InitialValueResolver.GetWatermarkText(workflowContext, ElementMetierDescription, TypeInitialisationDescription, Description, DataSource);
            if (!responseWatermarkText.Succeeded)
            {
                return responseWatermarkText;
            }

            this.currentWatermark = responseWatermarkText.Data;
            this.SetWatermark(responseWatermarkText.Data);

            return new WorkflowResponse
            {
                Succeeded = true,
            };
        }

        /// <summary>
        /// Méthode de conception pour actualiser le contrôle.
        /// </summary>
        /// <param name="workflowContext">context du workflow en cours.</param>
        /// <returns>résulat de l'actualisation.</returns>
        protected IWorkflowResponse UpdateNumericTextBox(WorkflowContext workflowContext)
        {
            if (workflowContext is null)
            {
                throw new ArgumentNullException(nameof(workflowContext));
            }

            // A hidden control is skipped and reported as handled. Its watermark is not refreshed
            // until it is visible again.
            if (!ControlVisible)
            {
                return new WorkflowResponse { Succeeded = true, Handled = true };
            }

            var updatePerformed = false;
            var responseWatermarkText = InitialValueResolver.GetWatermarkText(
                workflowContext,
                ElementMetierDescription,
                TypeInitialisationDescription,
                Description,
                DataSource);
            if (!responseWatermarkText.Succeeded)
            {
                return responseWatermarkText;
            }

            // The watermark is pushed to the control only when the resolved text differs from the
            // cached one. Handled stays true when nothing changed, so the caller can tell that no
            // update was made.
            if (this.currentWatermark != responseWatermarkText.Data)
            {
                this.currentWatermark = responseWatermarkText.Data;
                this.SetWatermark(responseWatermarkText.Data);
                updatePerformed = true;
            }

            return new WorkflowResponse
            {
                Succeeded = true,
                Handled = !updatePerformed,
            };
        }

        /// <inheritdoc/>
        internal override WorkflowStateChangeResult CallControlEvent(ControlEventTypeEnum controlEventType, object? parameter, WorkflowContext workflowContext)
        {
            switch (controlEventType)
            {
                case ControlEventTypeEnum.FocusLost:
                    // Focus loss carries the field text as its parameter. Any parameter that is
                    // not a string reaches the handler as null.
                    return this.DoFocusLost(parameter as string);
                case ControlEventTypeEnum.EnterKeyPressed:
                    return this.DoEnterKey();
                default:
                    return base.CallControlEvent(controlEventType, parameter, workflowContext);
            }
        }

        /// <summary>
        /// Méthode de récuperation de la valeur mineure.
        /// </summary>
        /// <param name="workflowContext">Context du workflow en cours.</param>
        /// <returns>La valeur mineure.</returns>
        public FlowNumeric GetMinimumValue(WorkflowContext workflowContext)
        {
            return WorkflowEngine.ReplaceTagsInternal(workflowContext, this.Minimum, this.DataSource).ToFlowNumeric(false, workflowContext);
        }

        /// <summary>
        /// Méthode de récuperation de la valeur maximum.
        /// </summary>
        /// <param name="workflowContext">Context du workflow en cours.</param>
        /// <returns>La valeur maximum.</returns>
        public FlowNumeric GetMaximumValue(WorkflowContext workflowContext)
        {
            return WorkflowEngine.ReplaceTagsInternal(workflowContext, this.Maximum, this.DataSource).ToFlowNumeric(false, workflowContext);
        }

        /// <summary>
        /// Méthode pour avoir la valeur initiale.
        /// </summary>
        /// <param name="workflowContext">context du workflow en cours.</param>
        /// <returns>Valeur initiale.</returns>
        /// <exception cref="ArgumentNullException">Exception levé si le context du workflow est nul.</exception>
        public FlowNumeric GetInitialValue(WorkflowContext workflowContext)
        {
            if (workflowContext is null)
            {
                throw new ArgumentNullException(nameof(workflowContext));
            }

            var result = WorkflowEngine.ReplaceTagsInternal(workflowContext, this.ValeurInitiale, this.DataSource).ToFlowNumeric(false, workflowContext);
            var min = this.GetMinimumValue(workflowContext);
            var max = this.GetMaximumValue(workflowContext);

            if (result < min)
            {
                result = min;
            }

            if (result > max)
            {
                result = max;
            }

            // Values below the minimum are raised to it and values above the maximum are lowered
            // to it, for example 150 with bounds 0 and 100 gives 100. The minimum is checked
            // first, so if the resolved minimum is above the maximum the result ends at the
            // maximum. The clamped value is also cached as the current input, so this call
            // replaces whatever value the control held.
            return this.currentUserInput = result;
        }

        /// <inheritdoc/>
        internal override IWorkflowResponse Check(WorkflowContext workflowContext)
        {
            // The displayability check comes first, and the base checks run only when it passes.
            var result = BusinessObjectHelper.CheckInputDisplayability(this);
            if (!result.Succeeded)
            {
                return result;
            }

            return base.Check(workflowContext);
        }

        /// <inheritdoc/>
        internal override IWorkflowResponse FillData(FlowControl.FillDataContext workflowContext)
        {
            // Cleared before reading so that a failing GetUserInput never leaves an earlier value
            // in place. When input validity is disabled, that failure is swallowed and the
            // business record is written with null.
            this.currentUserInput = null;

            try
            {
                this.currentUserInput = this.GetUserInput();
            }
            catch (Exception err)
            {
                if (!workflowContext.DisableInputValidity)
                {
                    var message = string.Format(CultureInfo.InvariantCulture, "Control \"{0}\" does not have a valid input value.", EmbeddedLocalization.TranslateElement(EnumTools<ElementMetierEnum>.Convert(this.BusinessObjectValue), workflowContext));
                    LoggingTools.LogWarn(message, err, workflowContext);
                    return ShowDialog.ShowErrorDialog(workflowContext, EmbeddedLocalization.GetTranslation("Invalid field", workflowContext));
                }
            }

            if (!workflowContext.DisableInputValidity)
            {
                // The mandatory check runs before the range check, so an empty required field
                // reports the missing value rather than a range error. An empty optional field
                // skips the range check and is stored as null.
                if (this.ComputedMandatory && this.currentUserInput == null)
                {
                    return ShowDialog.ShowErrorDialog(workflowContext, string.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("Please fill the \"{0}\" field.", workflowContext), this.GetUserFriendlyInputName(workflowContext)));
                }

                var minNumericValue = this.GetMinimumValue(workflowContext);
                var maxNumericValue = this.GetMaximumValue(workflowContext);

                if (this.currentUserInput is not null)
                {
                    // The bounds are inclusive, so a value equal to the minimum or the maximum is
                    // accepted. They are resolved again on each fill, so tags in Minimum or
                    // Maximum can give different limits from one call to the next.
                    if (this.currentUserInput < minNumericValue || this.currentUserInput > maxNumericValue)
                    {
                        return ShowDialog.ShowErrorDialog(workflowContext, string.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("The value for \"{0}\" must be between {1} and {2}.", workflowContext), new object[] { EmbeddedLocalization.TranslateElement(EnumTools<ElementMetierEnum>.Convert(this.BusinessObjectValue), workflowContext), this.currentUserInput.TruncateDecimal(NombreDecimal), minNumericValue.TruncateDecimal(NombreDecimal), maxNumericValue.TruncateDecimal(NombreDecimal) }));
                    }
                }
            }

            return new Set
            {
                BusinessObject = BusinessObjectHelper.GetWorkflowControlCompatibleBusinessObject(this, workflowContext),
                Value = (string?)(this.currentUserInput == null ? null : this.currentUserInput.TruncateDecimal(this.NombreDecimal)),
                ReplaceTags = false,
                OnFormatError = OnControlValueFormatError,
                OnValueSetted = OnControlValueValidated,
                DataSource = DataSource,
                AppendValueInList = AppendBusinessObjectValues
            }.Do(workflowContext);
        }

        /// <summary>
        /// Methode pour effectuer d'action quand le contrôle perd le focus.
        /// </summary>
        /// <param name="value">Valeur du controle .</param>
        /// <returns>Resultat d'action.</returns>
        protected WorkflowStateChangeResult DoFocusLost(string? value)
        {
            var workflowContext = this.CreateWorkflowContext();
            string? input = null;
            try
            {
                // The focus-lost action resolves its tags against the value passed with the event.
                // The Enter action resolves them against DataSource.
                input = WorkflowEngine.ReplaceTagsInternal(workflowContext, this.ActionSortieCurseur, value);
                // An action that is empty after tag replacement means nothing is configured, so no
                // event is fired.
                if (input.IsNullOrWhiteSpace())
                {
                    return new WorkflowStateChangeResult(workflowContext);
                }

                var busyState = new WorkflowStates.BusyState(null);
                busyState.SetDataSource(this.DataSource);
                WorkflowStates.FireEvent(input, this.AutoWaitScreen, this, workflowContext, busyState);
            }
            catch (Exception err)
            {
                // Errors are logged and not rethrown, so the caller always receives a state change
                // result.
                WorkflowEngine.PlatformSpecific.LogError(workflowContext, "{e73b95be-56bf-4732-8ba1-0925e741f1be}An error occurred on input lost focus.", err);
            }

            return new WorkflowStateChangeResult(workflowContext);
        }

        /// <summary>
        /// Methode pour effectuer d'action quand la touche Entrée est pressée.
        /// </summary>
        /// <returns>Resultat d'action.</returns>
        protected WorkflowStateChangeResult DoEnterKey()
        {
            var workflowContext = new WorkflowContext { Sender = this, Engine = this.Engine };
            try
            {
                // On Windows Mobile, when the form defines a scan action, the Enter action is not
                // run. This early return uses the minimal context built above, not one from
                // CreateWorkflowContext.
                if (workflowContext.Screen.Form is not null && !workflowContext.Screen.Form.OnScan.IsNullOrWhiteSpace() && PlatformSpecificTools.IsWindowsMobile)
                {
                    return new WorkflowStateChangeResult(workflowContext);
                }

                workflowContext = this.CreateWorkflowContext();

                workflowContext.Sender = this;
                var input = WorkflowEngine.ReplaceTagsInternal(workflowContext, this.ActionToucheEntree, this.DataSource);
                // The Enter action fires only when the control holds a number. An exception from
                // GetUserInput is caught below and logged.
                if (input.IsNullOrWhiteSpace() || this.GetUserInput() == null)
                {
                    return new WorkflowStateChangeResult(workflowContext);
                }

                var busyState = new WorkflowStates.BusyState(null);
                busyState.SetDataSource(this.DataSource);
                WorkflowStates.FireEvent(input, this.AutoWaitScreen, this, workflowContext, busyState);
            }
            catch (Exception err)
            {
                // Like the focus-lost handler, a failing action is only logged here and the caller
                // still gets a result.
                WorkflowEngine.PlatformSpecific.LogError(workflowContext, "{e73b94be-56bf-4732-8ba1-0925e741f1be}An error occurred on control enter key pressed.", err);
            }

            return new WorkflowStateChangeResult(workflowContext);
        }

        /// <inheritdoc/>
        internal override bool IsDisplayable(WorkflowContext workflowContext)
        {
            // A control the business object helper rejects is hidden whatever the base rules would
            // decide.
            if (!BusinessObjectHelper.IsInputDisplayable(this, workflowContext))
            {
                return false;
            }

            return base.IsDisplayable(workflowContext);
        }
    }
}
