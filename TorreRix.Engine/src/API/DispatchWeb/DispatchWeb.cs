/*
 * Plain data holders with auto-properties and no behaviour, used for customers, credentials,
 * disputes, geolocation and paging results. Some types nest others: Customer holds a
 * CustomerVoucherInfo and a list of CustomField, and GeoData and GeoDeviceAlertRevocation hold
 * Date wrappers. Only Dispute carries an XML serialization attribute; the others take
 * XmlSerializer defaults.
 */
namespace TorreRix.Engine.API.DispatchWeb
{
    public class Customer
    {
        public string Code { get; set; }

        public string Label { get; set; }

        public string Agency { get; set; }

        public string LabelAddressComplement1 { get; set; }

        public string LabelAddressComplement2 { get; set; }

        public string LabelAddressComplement3 { get; set; }

        public string LabelAddressComplement4 { get; set; }

        public string CustomParametersConfigName { get; set; }

        public string LabelComent1 { get; set; }

        public string LabelComent2 { get; set; }

        public string LabelComent3 { get; set; }

        public string LabelComent4 { get; set; }

        public string LabelComent5 { get; set; }

        public string LabelComent6 { get; set; }

        public string LabelComent7 { get; set; }

        public string LabelComent8 { get; set; }

        public string ReferenceLabel1 { get; set; }

        public string ReferenceLabel2 { get; set; }

        public string ReferenceLabel3 { get; set; }

        /// <summary>
        /// This property has no initializer, so it stays null until a caller assigns it.
        /// </summary>
        public CustomerVoucherInfo CustomerVoucherInfo { get; set; }

        /// <summary>
        /// The list is null by default rather than empty, so code that reads it must check for null
        /// before iterating.
        /// </summary>
        public System.Collections.Generic.List<CustomField> CustomFields { get; set; }

        public bool Billable { get; set; }

        public int DueDayOfPayment { get; set; }

        public string CurrencyCode { get; set; }

        public string FamilyCode { get; set; }

        public string FamilyName { get; set; }
    }

    public class CustomerVoucherInfo
    {
        public eVoucherBillMode VoucherBillMode { get; set; }

        /// <summary>
        /// Both credits are nullable, so null (no value set) is kept apart from a credit of 0.
        /// </summary>
        public decimal? VoucherCredit { get; set; }

        public decimal? VirtualVoucherCredit { get; set; }
    }

    /// <summary>
    /// Wrapping a nullable DateTime in a class gives a Date property two empty states: the Date
    /// object itself is null, or it exists with a null Value.
    /// </summary>
    public class Date
    {
        public System.Nullable<System.DateTime> Value { get; set; }
    }

    public class DelegationOrderer
    {
        public string Name { get; set; }

        public string Code { get; set; }
    }

    /// <summary>
    /// The attribute applies when a Dispute is serialized as the root object; XmlSerializer then
    /// names the root element Dispute in the given namespace.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("Dispute", Namespace="TorreRix.Engine.API.DispatchWeb")]
    public class Dispute
    {
        public string Code { get; set; }

        public string Label { get; set; }
    }

    public class ECommerceCredential
    {
        public Credential Credential { get; set; }

        public CredentialType Type { get; set; }

        public string ClientCode { get; set; }

        public string OrdererCode { get; set; }

        public string CSSURLDirectory { get; set; }

        /// <summary>
        /// The members take the implicit values 0 and 1, so a new ECommerceCredential has Type set
        /// to Private until it is assigned.
        /// </summary>
        public enum CredentialType
        {
            Private,
            Professionnal,
        }
    }

    public class DrarenoMapsConfiguration
    {
        public bool DrarenoMapsAllowed { get; set; }

        public string DrarenoMapsToken { get; set; }

        public string DrarenoMapsUrl { get; set; }
    }

    public class FileCategory
    {
        public string Code { get; set; }

        public string Label { get; set; }
    }

    public class GeoData
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public Date GPSUTCDateTime { get; set; }

        public Date GPSServerLocalDateTime { get; set; }
    }

    public class GeoDeviceAlertRevocation
    {
        public GeoDeviceAlertType AlertType { get; set; }

        /// <summary>
        /// This is a bare nullable DateTime, while LocalDate below uses the Date wrapper type.
        /// </summary>
        public System.Nullable<System.DateTime> Date { get; set; }

        public string Reason { get; set; }

        public Date LocalDate { get; set; }
    }

    public class ListPaginationResult
    {
        public int PageIndex { get; set; }

        public int TotalCount { get; set; }

        public int ResultsCountWanted { get; set; }
    }

    public class Log
    {
        public string Message { get; set; }
    }

    public class LoginType
    {
        public string Login { get; set; }

        public string Email { get; set; }

        public string Phone { get; set; }
    }
}
