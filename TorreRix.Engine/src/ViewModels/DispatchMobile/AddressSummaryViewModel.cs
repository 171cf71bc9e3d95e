/*
 * Builds a short display summary of an address, all inside the constructor. The summary has a
 * header made of the name plus an optional postal code and city, an optional line counting the
 * handled packages, and the address identifiers. The source address is kept for internal use.
 */
namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    using TorreRix.Engine.API.DispatchMobile;
    using System;
    using System.Globalization;
    using System.Text;
    using TorreRix.Engine.Core;
    using TorreRix.Engine.Core.ExtensionMethods;
    using TorreRix.Engine.Tools;

    public class AddressSummaryViewModel
        : ViewModelBase
    {
        public string Header { get; set; }
        public string DetailsLine1 { get; set; }
        public string DetailsLine2 { get; set; }

        public int? IdAdresse { get; set; }
        public string CodeAdresseExterne { get; set; }

        internal Address Adresse { get; private set; }

        internal AddressSummaryViewModel(
            Address address,
            bool displayHandledPackageCount,
            WorkflowContext workflowContext)
            : base(workflowContext)
        {
            this.Adresse = address;

            this.CodeAdresseExterne = address.AddressExternalCode;
            // A zero id counts as absent and leaves IdAdresse null.
            if (address.AddressId != 0)
                this.IdAdresse = new int?(address.AddressId);

            // The builder is borrowed from a shared pool and handed back in the finally block, so
            // it is returned even if formatting throws. The header string is copied out before
            // that happens.
            StringBuilder stringBuilder = StringBuilderPool.Shared.Get();
            try
            {
                stringBuilder.Append(address.Name);
                // The locality is appended only when the postal code or the city has text. The
                // joined pair is trimmed, so a missing city gives just the code: "75001 " becomes
                // "75001".
                if (!address.ZipCode.IsNullOrWhiteSpace() || !address.City.IsNullOrWhiteSpace())
                    stringBuilder.AppendFormat(
                        (IFormatProvider)CultureInfo.InvariantCulture,
                        StreamStateHolder.GetString(-2037973060),
                        (object)string.Format((IFormatProvider)CultureInfo.InvariantCulture, "{0} {1}", (object)address.ZipCode, (object)address.City).SafeTrim());
                this.Header = stringBuilder.ToString();
            }
            finally
            {
                StringBuilderPool.Shared.Return(stringBuilder);
            }

            // When asked for, the first details line holds the handled-package count and then a
            // translated label. For example, a count of 3 gives "3" followed by a space and the
            // translation.
            if (displayHandledPackageCount)
                this.DetailsLine1 =
                    string.Format(
                        (IFormatProvider)CultureInfo.InvariantCulture,
                        "{0} {1}",
                        (object)MobileFilters.CountHandledPackages(workflowContext,
                        address,
                        true),
                        (object)EmbeddedLocalization.GetTranslation(
                            "Common:Colis",
                            workflowContext)
                            );
        }
    }
}
