/*
 * Carries one service's codes, labels and selling price without taxes, along with its
 * sub-services; no logic runs here.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile
{
    public class MissionServiceDetails
    {
        public string ServiceCode { get; set; }
        public string ServiceLabel { get; set; }
        public string ServiceTypeCode { get; set; }
        public string ServiceTypeLabel { get; set; }
        public string ServiceFamilyCode { get; set; }
        public string ServiceFamilyLabel { get; set; }
        public decimal SellingPriceWithoutTaxes { get; set; }
        /// <summary>
        /// This list is never initialized here, so it stays null until a caller assigns it.
        /// </summary>
        public List<SubService> SubServices { get; set; }

    }
}
