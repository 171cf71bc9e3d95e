using System.Collections.Generic;
using System.Globalization;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchMobile;

namespace TorreRix.Engine.Controls.DispatchMobile
{
    public abstract partial class PackageSynthesisListBoxAbstract
    {
        /// <summary>
        /// The package synthesis of the round: one block per package type (from the driver's
        /// SyntheseColisParTypo), then the totals, whose problem lines (packages not delivered, not
        /// collected, anomalies) are listed under GlobalSynthesis.
        /// </summary>
        public sealed class ViewModel : PackageTypeGlobalSynthesisViewModel
        {
            internal ViewModel(WorkflowContext workflowContext)
            {
                ViewModelBase.SetViewModelFlags(workflowContext, this, null);

                PackageTypeSynthesis = new List<PackageTypeSynthesisViewModel>();
                GlobalSynthesis = new List<string>();

                var syntheses = MobileDispatchHelpers.GetDriverContext(workflowContext)?.SyntheseColisParTypo;
                if (syntheses != null)
                {
                    foreach (string typo in syntheses.GetKeyList())
                    {
                        var list = syntheses.Get(typo);
                        if (list.IsCollectionNullOrEmpty())
                            continue;

                        PackageTypeSynthesis.Add(new PackageTypeSynthesisViewModel(list, typo, workflowContext));
                    }
                }

                int count = 0, notDelivered = 0, notCollected = 0, anomalies = 0;
                foreach (var synthesis in PackageTypeSynthesis)
                {
                    count += synthesis.PackageCount;
                    notDelivered += synthesis.PackageNotDeliveredCount;
                    notCollected += synthesis.PackageNotCollectedCount;
                    anomalies += synthesis.PackageAnomalyCount;
                }

                Header = EmbeddedLocalization.GetTranslation("Package synthesis", workflowContext);
                GlobalSynthesisHeader = EmbeddedLocalization.GetTranslation("Total", workflowContext);
                GlobalSynthesisSubHeader = string.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("{0} package(s)", workflowContext), count);

                if (notDelivered > 0)
                    GlobalSynthesis.Add(string.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("{0} package(s) not delivered", workflowContext), notDelivered));
                if (notCollected > 0)
                    GlobalSynthesis.Add(string.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("{0} package(s) not collected", workflowContext), notCollected));
                if (anomalies > 0)
                    GlobalSynthesis.Add(string.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("{0} anomaly(ies)", workflowContext), anomalies));
            }
        }
    }

    public abstract partial class AddressSynthesisListBoxAbstract
    {
        /// <summary>
        /// The address synthesis of the round: one block per address of the driver's
        /// SyntheseAdresse; with onlyAnomaly, only the addresses that have anomalies.
        /// </summary>
        public sealed class ViewModel : AddressGlobalSynthesisViewModel
        {
            internal ViewModel(bool onlyAnomaly, WorkflowContext workflowContext)
            {
                ViewModelBase.SetViewModelFlags(workflowContext, this, null);

                Header = EmbeddedLocalization.GetTranslation("Dispatch:Synthese_Parcours_Titre", workflowContext);
                Addresses = new List<AddressSynthesisViewModel>();

                var syntheses = MobileDispatchHelpers.GetDriverContext(workflowContext)?.SyntheseAdresse;
                if (syntheses == null)
                    return;

                foreach (int id in syntheses.GetKeyList())
                {
                    var synthesis = syntheses.Get(id);
                    if (synthesis == null)
                        continue;

                    if (onlyAnomaly && synthesis.AddressAnomalies.IsCollectionNullOrEmpty() && synthesis.PackageAnomalies.IsCollectionNullOrEmpty())
                        continue;

                    Addresses.Add(new AddressSynthesisViewModel(synthesis, id, onlyAnomaly, workflowContext));
                }
            }
        }
    }
}
