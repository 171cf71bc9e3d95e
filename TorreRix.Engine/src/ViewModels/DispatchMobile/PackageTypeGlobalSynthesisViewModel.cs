/*
 * Carries header texts and lists for a synthesis of package types without any logic. Both lists
 * stay null until a caller sets them.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    public class PackageTypeGlobalSynthesisViewModel : ViewModelBase
    {
        public List<PackageTypeSynthesisViewModel> PackageTypeSynthesis { get; set; }

        public string Header { get; set; }

        public string GlobalSynthesisHeader { get; set; }

        public string GlobalSynthesisSubHeader { get; set; }

        public List<string> GlobalSynthesis { get; set; }
    }
}
