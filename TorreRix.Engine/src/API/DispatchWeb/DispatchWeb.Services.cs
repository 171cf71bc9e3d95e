/*
 * Plain data classes with no behaviour, describing a service family and the services offered in
 * it; a Service points to its family by code and label strings rather than by a ServiceFamilly
 * object.
 */
namespace TorreRix.Engine.API.DispatchWeb
{
    /// <summary>Service family</summary>
    public class ServiceFamilly
    {
        public string Code { get; set; }
        public string Label { get; set; }
        public string Description { get; set; }
    }

    /// <summary>Service</summary>
    public class Service
    {
        public string FamilyServiceCode { get; set; }
        public string FamilyServiceLabel { get; set; }
        public string CustomerCode { get; set; }
        public string ServiceCode { get; set; }
        public System.DateTime OpenHour { get; set; }
        public System.DateTime CloseHour { get; set; }
        public int Index { get; set; }
        public string Label { get; set; }
        /// <summary>
        /// Price is a double while PriceWithoutTaxes is a decimal, so combining or comparing them
        /// needs an explicit conversion.
        /// </summary>
        public double Price { get; set; }
        public string Comment { get; set; }
        public string BackgroundColor { get; set; }
        public string ForegroundColor { get; set; }
        /// <summary>
        /// Unlike OpenHour and CloseHour, these four estimates are nullable, so callers must check
        /// HasValue before use.
        /// </summary>
        public System.DateTime? BeginPickupEstimatedDatetime { get; set; }
        public System.DateTime? EndPickupEstimatedDatetime { get; set; }
        public System.DateTime? BeginDeliveryEstimatedDatetime { get; set; }
        public System.DateTime? EndDeliveryEstimatedDatetime { get; set; }
        /// <summary>
        /// The eight day flags are independent; nothing here requires any of them to be set.
        /// </summary>
        public bool ActiveOnMonday { get; set; }
        public bool ActiveOnTuesday { get; set; }
        public bool ActiveOnWednesday { get; set; }
        public bool ActiveOnThursday { get; set; }
        public bool ActiveOnFriday { get; set; }
        public bool ActiveOnSaturday { get; set; }
        public bool ActiveOnSunday { get; set; }
        public bool ActiveOnHoliday { get; set; }
        public decimal PriceWithoutTaxes { get; set; }
        public decimal GasEmission { get; set; }
        public string CustomParametersConfigName { get; set; }
        public bool QuoteMandatory { get; set; }
        public bool IsFileNeeded { get; set; }
        /// <summary>
        /// Starts as null until assigned, and nothing here keeps it consistent with IsFileNeeded.
        /// </summary>
        public System.Collections.Generic.List<FileCategory> FilesCategories { get; set; }

    }
}
