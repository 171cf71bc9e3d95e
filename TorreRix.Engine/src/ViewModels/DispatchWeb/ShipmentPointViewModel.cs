using System;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Core;

namespace TorreRix.Engine.ViewModels.DispatchWeb
{
    /// <summary>
    /// Shipment point view model.
    /// </summary>
    public sealed class ShipmentPointViewModel : DispatchWebAddressViewModel
    {
        /// <summary>
        /// Constructor of ShipmentPointViewModel.
        /// </summary>
        /// <param name="parameters">Parameters.</param>
        /// <param name="workflowContext">Workflow Context.</param>
        internal ShipmentPointViewModel(
          ShipmentPointViewModelParameters parameters,
          WorkflowContext workflowContext)
            : base(parameters, workflowContext)
        {
            // Schedule must be set before SetDates, which reads it.
            this.Schedule = parameters.Schedule;
            this.Signer = parameters.Signer;
            this.SetDates(parameters, workflowContext);
        }

        /// <summary>
        /// Sets dates.
        /// </summary>
        /// <param name="parameters">Parameters.</param>
        /// <param name="workflowContext">Workflow Context.</param>
        private void SetDates(ShipmentPointViewModelParameters parameters, WorkflowContext workflowContext)
        {
            // StartDate is a non-nullable DateTime, so FullDate is always filled, even when the
            // helper has no real date to return.
            this.StartDate = PackageDispatchHelpers.GetStartDate(this.Schedule, parameters.Shipment, workflowContext);
            this.FormattedDate = PackageDispatchHelpers.FormatScheduleDate(this.Schedule, parameters.Shipment, workflowContext);

            // The local variable is reused below for the completion date to format both with the
            // same pattern and culture.
            DateTime dateTime = this.StartDate;
            this.FullDate = dateTime.ToString(
                Tools.DateTimeTools.FullDateAndTimeFormat,
                EmbeddedLocalization.FrenchCultureInfo);

            // CompletionDate is a wrapper around a nullable date; both the wrapper and its inner
            // value must be present before formatting.
            if (this.Schedule.CompletionDate != null
              && this.Schedule.CompletionDate.Value.HasValue)
            {
                // The relative form is built with the workflow context, while the full form uses a
                // fixed French culture regardless of context.
                this.CompletionFormattedDate = Tools.DateTimeTools.FormatRelativeDate(this.Schedule.CompletionDate.Value.Value, workflowContext);

                dateTime = this.Schedule.CompletionDate.Value.Value;
                this.CompletionFullDate = dateTime.ToString(
                  Tools.DateTimeTools.FullDateAndTimeFormat,
                  EmbeddedLocalization.FrenchCultureInfo);
            }
        }

        #region Parameters class
        /// <summary>
        /// Paramaters for shipment point.
        /// </summary>
        internal class ShipmentPointViewModelParameters : DispatchWebAddressViewModel.DispatchWebAddressViewModelParameters
        {
            /// <summary>
            /// Schedule of the shipment point.
            /// </summary>
            public ShipmentSchedule Schedule { get; set; }

            /// <summary>
            /// Shipment.
            /// </summary>
            public Shipment Shipment { get; set; }

            /// <summary>
            /// Delivery signer.
            /// </summary>
            public string Signer { get; set; }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Signer name.
        /// </summary>
        public string Signer { get; set; }

        /// <summary>
        /// Date formatee.
        /// </summary>
        public string FormattedDate { get; set; }

        /// <summary>
        /// Date au format complêt (comenant les heures et les minutes).
        /// </summary>
        public string FullDate { get; set; }

        /// <summary>
        /// StartDate.
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Date de fin formatée.
        /// </summary>
        public string CompletionFormattedDate { get; set; }

        /// <summary>
        /// Date de fin au format complêt (comenant les heures et les minutes).
        /// </summary>
        public string CompletionFullDate { get; set; }

        /// <summary>
        /// Schedule of the shipment point.
        /// </summary>
        internal ShipmentSchedule Schedule { get; private set; }
        #endregion
    }
}
