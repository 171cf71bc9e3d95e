/*
 * Turns a per-address route synthesis into display strings: name and locality, pickup and delivery
 * counts, and dated anomaly lines for packages and for the address. If the address is missing, the
 * constructor looks it up by id. It formats the counts unless only anomalies are wanted, then runs
 * the two anomaly builders, each of which resets its list first. A separate class groups several
 * of these models under one header.
 */
namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    using TorreRix.Engine.Core.ExtensionMethods;
    using TorreRix.Engine.ExtensionMethods;
    using TorreRix.Engine.Tools;
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// Plain container that groups several address syntheses under one header.
    /// </summary>
    public class AddressGlobalSynthesisViewModel
        : ViewModelBase
    {
        public string Header { get; set; }
        public List<AddressSynthesisViewModel> Addresses { get; set; }
    }

    public sealed class AddressSynthesisViewModel
        : ViewModelBase
    {
        public string PackageAnomaliesHeader { get; set; }
        public List<string> PackageAnomalies { get; set; }
        public string AddressAnomaliesHeader { get; set; }
        public List<string> AddressAnomalies { get; set; }
        public string AddressName { get; set; }
        public string AddressCity { get; set; }
        public string PickupPackages { get; set; }
        public string DeliveredPackages { get; set; }

        /// <summary>
        /// The source synthesis is kept, and the constructor may write a looked-up address back
        /// into it.
        /// </summary>
        internal SyntheseParAdresse SyntheseParAdresse { get; private set; }

        internal AddressSynthesisViewModel(
            SyntheseParAdresse s,
            int id,
            bool onlyAnomaly,
            WorkflowContext workflowContext)
        {
            this.SyntheseParAdresse = s;

            // A missing address is fetched by id and stored on the synthesis object itself, so the
            // caller's instance sees it too. The lookup's Data may still be null, which the later
            // null checks allow for.
            if (this.SyntheseParAdresse.Address == null)
                this.SyntheseParAdresse.Address = AddressFilterCapture.GetAddress(id, workflowContext).Data;

            // This name line is always built. Without an address, the null name formats as empty
            // text, and the trim removes any whitespace left at either end.
            this.AddressName =
                string.Format(
                    (IFormatProvider)CultureInfo.InvariantCulture,
                    StreamStateHolder.GetString(-2038058840),
                    (object)EmbeddedLocalization.GetTranslation("Dispatch:Synthese_Parcours_Adresse_Param_Titre", workflowContext),
                    (object)id,
                    (object)this.SyntheseParAdresse.Address?.Name)
                .SafeTrim();
            if (this.SyntheseParAdresse.Address != null)
                this.AddressCity =
                    string.Format((IFormatProvider)CultureInfo.InvariantCulture,
                    "{0} {1}",
                    (object)this.SyntheseParAdresse.Address.ZipCode,
                    (object)this.SyntheseParAdresse.Address.City)
                    .SafeTrim();

            // When onlyAnomaly is set, both count lines stay null. Otherwise each line appears
            // only when its count is above zero: 4 pickups give the translated title, " : ", then
            // 4.
            if (!onlyAnomaly)
            {
                if (this.SyntheseParAdresse.PickupPackageCount > 0)
                    this.PickupPackages = 
                        string.Format(
                            (IFormatProvider)CultureInfo.InvariantCulture,
                            "{0} : {1}",
                            (object)EmbeddedLocalization.GetTranslation("Dispatch:Synthese_Parcours_Enlevements_Titre", workflowContext),
                            (object)this.SyntheseParAdresse.PickupPackageCount);
                if (this.SyntheseParAdresse.DeliveryPackageCount > 0)
                    this.DeliveredPackages = 
                        string.Format(
                            (IFormatProvider)CultureInfo.InvariantCulture,
                            "{0} : {1}",
                            (object)EmbeddedLocalization.GetTranslation("Dispatch:Synthese_Parcours_Livraisons_Titre", workflowContext),
                            (object)this.SyntheseParAdresse.DeliveryPackageCount);
            }

            // Both anomaly builders run whatever onlyAnomaly says.
            this.SetPackagesWithAnomalies(workflowContext);
            this.SetAddressesWithAnomalies(workflowContext);
        }

        private void SetAddressesWithAnomalies(WorkflowContext workflowContext)
        {
            // The list is created before the emptiness check. With no anomalies, callers therefore
            // get an empty list rather than null, while the header stays null.
            this.AddressAnomalies = new List<string>();
            if (this.SyntheseParAdresse.AddressAnomalies.IsCollectionNullOrEmpty<SyntheseParAdresse.AddressAnomaly>())
                return;
            this.AddressAnomaliesHeader = EmbeddedLocalization.GetTranslation("Dispatch:Synthese_ProblemeAdresse", workflowContext);
            // Each line pairs the anomaly time with the label for its anomaly code. The time is
            // converted from UTC to the workflow's local time and formatted with the shared
            // pattern in French culture.
            foreach (SyntheseParAdresse.AddressAnomaly addressAnomaly in this.SyntheseParAdresse.AddressAnomalies)
                this.AddressAnomalies.Add(string.Format((IFormatProvider)CultureInfo.InvariantCulture, "{0} : {1}", (object)addressAnomaly.DateUtc.UtcToLocal(workflowContext).ToString(DateTimeTools.DateTimePattern, (IFormatProvider)EmbeddedLocalization.FrenchCultureInfo), (object)AnomalyService.GetAnomalyLabel(addressAnomaly.AnomalyCode, workflowContext)));
        }

        private void SetPackagesWithAnomalies(WorkflowContext workflowContext)
        {
            this.PackageAnomalies = new List<string>();
            if (this.SyntheseParAdresse.PackageAnomalies.IsCollectionNullOrEmpty<SyntheseParAdresse.PackageAnomalyAddress>())
                return;
            // The translated header format gets the number of package anomalies as its only
            // argument.
            this.PackageAnomaliesHeader = string.Format((IFormatProvider)CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("Dispatch:Synthese_ProblemeColis_Param", workflowContext), (object)this.SyntheseParAdresse.PackageAnomalies.SafeListCount());
            // Each entry fills the translated format with three values: the local date, the
            // barcode (or a translated internal-package label when the barcode is null), and the
            // anomaly label.
            foreach (SyntheseParAdresse.PackageAnomalyAddress anomalyAddress in this.SyntheseParAdresse.PackageAnomalies)
                this.PackageAnomalies.Add(string.Format((IFormatProvider)CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("Dispatch:Synthese_ProblemeColis_Colis_Param_Raison_Param", workflowContext), (object)anomalyAddress.DateUtc.UtcToLocal(workflowContext).ToString(DateTimeTools.DateTimePattern, (IFormatProvider)EmbeddedLocalization.FrenchCultureInfo), (object)(anomalyAddress.Barcode ?? EmbeddedLocalization.GetTranslation("Dispatch:Synthese_ProblemeColis_ColisInterne", workflowContext)), (object)AnomalyService.GetAnomalyLabel(anomalyAddress.AnomalyCode, workflowContext)));
        }
    }
}
