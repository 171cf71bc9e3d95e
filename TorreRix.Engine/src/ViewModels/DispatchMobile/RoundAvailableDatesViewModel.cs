/*
 * Builds the selectable round dates for one DatesViewModel, tagged by either a regular order id or
 * a round string. Each internal constructor sets a localized label and its own identifier, then
 * CommonCtor orders the source dates newest first and wraps each one in a RoundDateViewModel that
 * points back here; the other identifier stays unset.
 */
namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    using TorreRix.Engine.ExtensionMethods;
    using TorreRix.Engine.Tools;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml.Serialization;

    public sealed class RoundAvailableDatesViewModel : ViewModelBase
    {
        /// <summary>
        /// Leaves Label and both identifiers unset; Dates starts as an empty list rather than null.
        /// </summary>
        public RoundAvailableDatesViewModel()
        { 
            this.Dates = new List<RoundDateViewModel>(); 
        }

        internal RoundAvailableDatesViewModel(DatesViewModel conflict, int idOr, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            this.Dates = new List<RoundDateViewModel>();
            // Gives the translated prefix, a spaced colon, then conflict.Label.
            this.Label = string.Format(CultureInfo.InvariantCulture, "{0} : {1}", EmbeddedLocalization.GetTranslation("Regular Order n°", workflowContext), conflict.Label);
            this.RegularOrderId = idOr;
            this.CommonCtor(conflict, workflowContext);
        }

        internal RoundAvailableDatesViewModel(DatesViewModel conflict, string orm, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            this.Dates = new List<RoundDateViewModel>();
            this.Label = string.Format(CultureInfo.InvariantCulture, "{0} : {1}", EmbeddedLocalization.GetTranslation("Regular Order Round n°", workflowContext), conflict.Label);
            this.Round = orm;
            this.CommonCtor(conflict, workflowContext);
        }

        private void CommonCtor(DatesViewModel conflict, WorkflowContext workflowContext)
        {
            // Negating the comparison reverses the order, so the dates 1 May and 3 May end up as 3
            // May then 1 May.
            Engine.CollectionExtensions.TrySortWithComparison(conflict.Dates, (a, b) => -a.CompareTo(b));
            this.Dates = new List<RoundDateViewModel>();
            foreach (var d in conflict.Dates)
            {
                this.Dates.Add(new RoundDateViewModel(this, d, workflowContext));
            }
            ViewModelBase.SetViewModelsFlags(workflowContext, this.Dates, this);
        }

        public List<RoundDateViewModel> Dates { get; set; }

        public string Label { get; set; }

        internal string Round { get; set; }

        internal int? RegularOrderId { get; set; }
    }
}
