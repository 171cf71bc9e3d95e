namespace TorreRix.Engine.Controls
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using TorreRix.Engine.Core;
    using TorreRix.Engine.Core.Attributes;
    using TorreRix.Engine.Core.ExtensionMethods;
    using TorreRix.Engine.Core.Interfaces;
    using TorreRix.Engine.Interfaces.Controls;
    using Newtonsoft.Json;

    /// <summary>
    /// Represents an object that provides a visual progress bar that indicates the progress of an operation.
    /// </summary>
    public abstract class ProgressBarAbstract : FlowControl, IWidthControl
    {
        private const decimal Almost100PercentValue = 99.98M;
        private string minimum;
        private string maximum;
        private string valeur;
        private string fixedWidth;
        private string widthPercent;

        [JsonIgnore]
        [XmlIgnore]
        private FlowNumeric currentPercent;

        private const int ControlMarginRight = 5;
        private const int ControlMarginBottom = 5;
        private const int ControlMarginLeft = 5;

        /// <summary>
        /// The default range of 0 to 100 makes the value itself the percentage, unless the range is
        /// configured otherwise.
        /// </summary>
        protected ProgressBarAbstract()
        {
            this.Minimum = "0";
            this.Maximum = "100";
        }

        /// <summary>
        /// Gets or sets the optional minimum possible value for the progress bar.
        /// </summary>
        [DefaultValue("0")]
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string Minimum
        {
            get => this.minimum;
            set => this.minimum = value;
        }

        /// <summary>
        /// Gets or sets the optional maximum possible value for the progress bar.
        /// </summary>
        [DefaultValue("100")]
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string Maximum
        {
            get => this.maximum;
            set => this.maximum = value;
        }

        /// <summary>
        /// Gets or sets the optional <see cref="decimal"/> value identifier of the progress bar.
        /// </summary>
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string Valeur
        {
            get => this.valeur;
            set => this.valeur = value;
        }

        /// <summary>
        /// Gets or sets an optional integer value that represents the fixed width of the control on the screen.
        /// </summary>
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string FixedWidth
        {
            get => this.fixedWidth;
            set => this.fixedWidth = value;
        }

        /// <summary>
        /// Gets the width of the control on the screen.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public int? ComputedWidth
        {
            get
            {
                WorkflowContext workflowContext = this.CreateWorkflowContext();
                // The expression is evaluated each time the property is read, using a new context.
                // The width therefore follows the current data.
                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(workflowContext, this.FixedWidth, this.DataSource);
            }
        }

        /// <summary>
        /// Gets or sets an optional <see cref="decimal"/> value identifier of the control's fixed width.
        /// </summary>
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string WidthPercent
        {
            get => this.widthPercent;
            set => this.widthPercent = value;
        }

        /// <summary>
        /// Gets an optional integer value that represents the control's width as a percentage of the parent.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public int? ComputedWidthPercent
        {
            get
            {
                WorkflowContext workflowContext = this.CreateWorkflowContext();
                // Evaluated on every read like ComputedWidth, using a new context.
                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(workflowContext, this.WidthPercent, this.DataSource);
            }
        }

        /// <summary>
        /// Sets the current value of the progress bar.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        [WorkflowControlPropertyWriteAccess(true)]
        internal decimal? CurrentValue
        {
            set
            {
                WorkflowContext workflowContext = this.CreateWorkflowContext();
                // The incoming value goes through the same clamping and percentage rules as
                // expression values. The range is evaluated fresh each time.
                FlowNumeric percentFromValue = this.GetPercentFromValue((FlowNumeric)value, workflowContext);
                FlowNumeric percentToSetOnControl = percentFromValue;
                // Keep the stored percentage in step with what the control shows, so
                // UpdateAndRefresh compares against it.
                this.currentPercent = percentFromValue;
                this.SetCurrentProgress(percentToSetOnControl);
            }
        }

        /// <summary>
        /// Receives a percentage between 0 and 100 for a normal range.
        /// </summary>
        protected abstract void SetCurrentProgress(FlowNumeric percent);

        private FlowNumeric GetMinimumValue(WorkflowContext workflowContext)
        {
            return WorkflowEngine.ReplaceTagsInternal(workflowContext, this.Minimum, this.DataSource)
                .ToFlowNumeric(false, workflowContext);
        }

        private FlowNumeric GetMaximumValue(WorkflowContext workflowContext)
        {
            return WorkflowEngine.ReplaceTagsInternal(workflowContext, this.Maximum, this.DataSource)
                .ToFlowNumeric(false, workflowContext);
        }

        /// <summary>
        /// Gets the <see cref="FlowNumeric"/> progress value from an initial value within a range defined by
        /// <see cref="Minimum"/> and <see cref="Maximum"/>.
        /// </summary>
        /// <param name="initialValue">
        /// The initial value to convert.
        /// </param>
        /// <param name="workflowContext">
        /// The workflow context through which minimum and maximum values are evaluated.
        /// </param>
        /// <returns>
        /// A decimal between 0 and 100.
        /// </returns>
        private FlowNumeric GetPercentFromValue(FlowNumeric initialValue, WorkflowContext workflowContext)
        {
            FlowNumeric valueToProcess = initialValue;
            FlowNumeric minimum = this.GetMinimumValue(workflowContext);
            FlowNumeric maximum = this.GetMaximumValue(workflowContext);

            // Clamp to the range before computing the percentage, so the result stays within 0 to
            // 100 for a normal range.
            if (valueToProcess < minimum)
            {
                valueToProcess = minimum;
            }

            if (valueToProcess > maximum)
            {
                valueToProcess = maximum;
            }

            // One percent of the range, so dividing the distance from the minimum by it gives a
            // percentage. With minimum 0 and maximum 200, interval is 2 and a value of 50 becomes
            // 25. The absolute value keeps the interval positive when the range is reversed.
            FlowNumeric interval = (maximum - minimum).Abs / 100.0M;
            // Only reached when minimum equals maximum. An empty range is shown as full rather
            // than dividing by zero.
            if (interval <= 0)
            {
                return 100.0M;
            }

            FlowNumeric percentValue = (valueToProcess - minimum) / interval;

            // After clamping, this only happens when minimum is greater than maximum. The value
            // then ends up at maximum, giving -100, so a reversed range always shows 0.
            if (percentValue < 0.0M)
            {
                return 0.0M;
            }

            // Values just short of full snap to 100. With minimum 0 and maximum 10000, a value of
            // 9999 gives 99.99 and is reported as 100.
            if (percentValue >= ProgressBarAbstract.Almost100PercentValue)
            {
                return 100.0M;
            }

            return percentValue;
        }

        internal override IWorkflowResponse FillData(
            FillDataContext workflowContext,
            IList viewModels)
        {
            // List-based filling is not supported by this control.
            throw new NotSupportedException();
        }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext)
        {
            // The control holds no data to fill, so it reports success without doing anything.
            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// Gets the initial <see cref="decimal"/> value that sets the state of the progress bar, from a value
        /// within a range defined by <see cref="Minimum"/> and <see cref="Maximum"/>.
        /// </summary>
        /// <param name="workflowContext">
        /// The workflow context.
        /// </param>
        /// <returns>
        /// A <see cref="decimal"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="workflowContext"/> is <c>null</c>./>
        /// </exception>
        public FlowNumeric GetInitialProgress(WorkflowContext workflowContext)
        {
            // Checked here because this is the public entry point. The private helpers assume a
            // non-null context.
            if (workflowContext == null)
            {
                throw new ArgumentNullException(nameof(workflowContext));
            }

            FlowNumeric result;

            // GetValue already clamps to the range, and GetPercentFromValue clamps again. Both
            // evaluate minimum and maximum from the same context.
            FlowNumeric percent = this.GetPercentFromValue(this.GetValue(workflowContext), workflowContext);

            // Record the start-up percentage so the first refresh with the same value does not
            // push it to the control again.
            FlowNumeric percentToReturn = this.currentPercent = percent;
            result = percentToReturn;
            return result;
        }

        private FlowNumeric GetValue(WorkflowContext workflowContext)
        {
            // The value expression is resolved against the data source and then converted to a
            // number.
            FlowNumeric valueToProcess = WorkflowEngine.ReplaceTagsInternal(workflowContext, this.Valeur, this.DataSource)
                .ToFlowNumeric(false, workflowContext);
            FlowNumeric minimum = this.GetMinimumValue(workflowContext);
            FlowNumeric maximum = this.GetMaximumValue(workflowContext);

            if (valueToProcess < minimum)
            {
                return minimum;
            }

            if (valueToProcess > maximum)
            {
                return maximum;
            }

            return valueToProcess;
        }

        protected override IWorkflowResponse UpdateAndRefresh(
            UpdateAndRefreshParameters workflowContext)
        {
            // Without a value expression there is nothing to evaluate, so refresh does nothing and
            // reports the request as handled.
            if (this.Valeur.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse { Succeeded = true, Handled = true };
            }

            FlowNumeric percentValue = this.GetPercentFromValue(this.GetValue(workflowContext), workflowContext);

            // Skip the control update when the percentage has not changed since it was last pushed
            // or returned. The response is still marked handled.
            if (percentValue == this.currentPercent)
            {
                return new WorkflowResponse { Succeeded = true, Handled = true };
            }

            this.currentPercent = percentValue;
            FlowNumeric percentToSetOnControl = percentValue;
            this.SetCurrentProgress(percentToSetOnControl);

            return new WorkflowResponse { Succeeded = true };
        }

        public override void UpdateCurrentValue(object unused)
        {
            // The argument is ignored. The value reaches the control through CurrentValue and
            // UpdateAndRefresh.
            Extension.DoNothing(unused);
        }

        /// <summary>
        /// Sealed so that derived bars keep the same margins.
        /// </summary>
        protected sealed override int DefaultMarginRight => ProgressBarAbstract.ControlMarginRight;

        protected sealed override int DefaultMarginBottom => ProgressBarAbstract.ControlMarginBottom;

        protected sealed override int DefaultMarginLeft => ProgressBarAbstract.ControlMarginLeft;
    }
}
