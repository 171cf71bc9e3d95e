using System.Globalization;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    public sealed partial class PointViewModel
    {
        /// <summary>
        /// Address identity and the two full address lines: "number street" (else the first
        /// address line) and "postal code city".
        /// </summary>
        private void SetAddress(WorkflowContext workflowContext)
        {
            IdAdresse = Point.AddressId;
            CodeAdresseExterne = Point.AddressExternalCode;
            FullAddressLine1 = !FullStreet.IsNullOrWhiteSpace() ? FullStreet : Point.AdressLine1;
            FullAddressLine2 = string.Format(CultureInfo.InvariantCulture, "{0} {1}", Point.PostalCode, Point.City).SafeTrim();
        }
    }
}
