/*
 * Plain data holder for one sub-service line. It carries a code, label and unit code, then a
 * buying side and a selling side, each with a quantity, unit price, price, VAT code and VAT rate.
 * The XmlRoot attribute makes XmlSerializer read and write it as a root element named SubService
 * in the given namespace.
 */
using System.Xml.Serialization;

namespace TorreRix.Engine.API.DispatchMobile {
    [XmlRoot(ElementName = "SubService", Namespace = "TorreRix.Engine.API.DispatchMobile")]
    public class SubService {
        public string Code { get; set; }

        public string Label { get; set; }

        public string UnityCode { get; set; }

        /// <summary>
        /// For purchase quantity
        /// </summary>
        public double PurchaseQuantity { get; set; }

        /// <summary>
        /// Buying unit price
        /// </summary>
        public decimal BuyingUnitPrice { get; set; }

        /// <summary>
        /// Buying price
        /// </summary>
        public decimal BuyingPrice { get; set; }

        public string BuyingVatCode { get; set; }

        public decimal BuyingVatRate { get; set; }


        /// <summary>
        /// For selling quantity
        /// </summary>
        public decimal SellingQuantity { get; set; }

        public decimal SellingUnitPrice { get; set; }

        public decimal SellingPrice { get; set; }

        public string SellingVatCode { get; set; }

        public decimal SellingVatRate { get; set; }

        /// <summary>
        /// Kept as a plain string, so nothing checks its format when it is assigned.
        /// </summary>
        public string Guid { get; set; }
    }
}
