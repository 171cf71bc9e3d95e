/*
 * Builds a summary of one package type for the dispatch mobile view: a header, a subheader with
 * the package count, and localized lines for shortfalls and anomalies. The constructor does all
 * the work. It tallies over the list's entries that are not fully delivered, then turns each
 * nonzero total into a Synthesis line.
 */
using System.Collections.Generic;
using System.Globalization;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.ExtensionMethods;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TorreRix.Engine.Models.Business;
using TorreRix.Engine.ViewModels.DispatchMobile.JsonConverter;

using TorreRix.Engine.ViewModels.Base;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    public sealed class PackageTypeSynthesisViewModel :
                                        ViewModelBase
    {
        public string Header { get; set; }

        public string SubHeader { get; set; }

        public List<string> Synthesis { get; set; }

        public int PackageCount { get; set; }

        public int PackageNotDeliveredCount { get; set; }

        public int PackageNotCollectedCount { get; set; }

        public int PackageAnomalyCount { get; set; }

        internal PackageTypeSynthesisViewModel(List<SyntheseParColis> list, string typo, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            // An empty or whitespace typo falls back to the localized generic label.
            var name = !typo.IsNullOrWhiteSpace() ? typo : EmbeddedLocalization.GetTranslation("Package", workflowContext);
            /*Package*/
            Header = name;

            PackageCount = list.SafeListCount();
            // The {0} in the localized template receives the total count of entries, formatted
            // with the invariant culture.
            SubHeader = string.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("{0} package(s)", workflowContext), PackageCount);

            // Only entries that are not fully delivered feed the three totals, so anomalies on
            // fully delivered entries are not counted.
            foreach (var p in list.FindAll(p => !p.IsFullyDelivered()))
            {
                // Each entry adds just its gap; for example, NbEnlevement 5 and NbLivraison 3 add
                // 2 to PackageNotDeliveredCount and nothing to PackageNotCollectedCount.
                if (p.NbLivraison < p.NbEnlevement)
                    /*Not delivered*/
                    PackageNotDeliveredCount +=  p.NbEnlevement - p.NbLivraison;

                if (p.NbEnlevement < p.NbLivraison)
                    /*Not collected*/
                    PackageNotCollectedCount += p.NbLivraison - p.NbEnlevement;

                /*Anomalies*/
                PackageAnomalyCount += p.PackageAnomalies.SafeListCount();
            }

            Synthesis = new List<string>();

            // A total of zero adds no line, so Synthesis stays empty when nothing is missing or
            // anomalous.
            if (PackageNotDeliveredCount>0)
                Synthesis.Add(string.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("Packages not delivered : {0}", workflowContext), PackageNotDeliveredCount));

            if(PackageNotCollectedCount>0)
                Synthesis.Add(string.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("Packages not collected : {0}", workflowContext), PackageNotCollectedCount));

            if(PackageAnomalyCount>0)
                Synthesis.Add(string.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("Anomalies : {0}", workflowContext), PackageAnomalyCount));
        }
    }
}
