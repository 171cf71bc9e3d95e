using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.API.DispatchMobile
{
    public partial class Package
    {
        /// <summary>
        /// The package's barcodes: its barcode and its code (FindPackage matches either).
        /// </summary>
        [JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public List<string> SafeBarcodes => new[] { BarCode, Code }.Where(x => !x.IsNullOrWhiteSpace()).ToList();

        [JsonIgnore] public string Reference1 => ReferenceAt(1);
        [JsonIgnore] public string Reference2 => ReferenceAt(2);
        [JsonIgnore] public string Reference3 => ReferenceAt(3);
        [JsonIgnore] public string Reference4 => ReferenceAt(4);
        [JsonIgnore] public string Reference5 => ReferenceAt(5);
        [JsonIgnore] public string Reference6 => ReferenceAt(6);
        [JsonIgnore] public string Reference7 => ReferenceAt(7);
        [JsonIgnore] public string Reference8 => ReferenceAt(8);

        /// <summary>
        /// The value of the package's reference at that position (1 = first), null when it has none.
        /// </summary>
        private string ReferenceAt(int position) => PackageReferences != null && PackageReferences.Count >= position ? PackageReferences[position - 1]?.Value : null;

        /// <summary>
        /// The package is (or was) in that state: its current state or a line of its history.
        /// </summary>
        internal bool IsAlreadyProcessedAs(string stateCode)
        {
            if (stateCode.IsNullOrWhiteSpace())
                return false;
            return State == stateCode || (PackageHistoryLines != null && PackageHistoryLines.Any(line => line != null && line.StateCode == stateCode));
        }

        /// <summary>
        /// The package already has the pickup state the current frame enters.
        /// </summary>
        internal bool IsAlreadyPickedUp(WorkflowContext context) => IsAlreadyProcessedAs(context.GetCurrentFrame().GetValue(context, ElementMetierEnum.CodeEtatHistoriqueColisEnlevement).Data as string);

        internal bool IsAlreadyDelivered(WorkflowContext context) => IsAlreadyProcessedAs(context.GetCurrentFrame().GetValue(context, ElementMetierEnum.CodeEtatHistoriqueColisLivraison).Data as string);
    }

    public partial class WayPointPackage
    {
        [JsonIgnore] public bool IsPickedUp => (Action & WayPointPackageActionEnum.Pickup) != 0;
        [JsonIgnore] public bool IsDelivered => (Action & WayPointPackageActionEnum.Delivery) != 0;
        [JsonIgnore] public bool HasAnomaly => (Action & WayPointPackageActionEnum.Anomaly) != 0;
    }
}
