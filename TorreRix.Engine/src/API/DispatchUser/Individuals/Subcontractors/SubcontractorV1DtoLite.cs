using System;

namespace TorreRix.Engine.API.DispatchUser.Individuals.Subcontractors
{
    /// <summary>
    /// A light subcontractor DTO for a DispatchUser
    /// </summary>
    public class SubcontractorV1DtoLite : IDispatchApiDto
    {
        /// <summary>
        /// The lite Subcontractor Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// The lite Subcontractor Code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// The lite Subcontractor Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The lite Subcontractor Account Pool Id
        /// </summary>
        public Guid? SubcontractorAccountPoolId { get; set; }

        /// <summary>
        /// The lite Subcontractor Currency Code
        /// </summary>
        public string CurrencyCode { get; set; }

        /// <summary>
        /// The lite Subcontractor Discount Rate
        /// </summary>
        public Decimal DiscountRate { get; set; }

        /// <summary>
        /// The lite Subcontractor General Account
        /// </summary>
        public string GeneralAccount { get; set; }

        /// <summary>
        /// The lite Subcontractor Auxiliary Account
        /// </summary>
        public string AuxiliaryAccount { get; set; }

        /// <summary>
        /// The lite Subcontractor Vat Number
        /// </summary>
        public string IntraCommunityVatNumber { get; set; }

        /// <summary>
        /// The lite Subcontractor PaymentMethod Code
        /// </summary>
        public string PaymentMethodCode { get; set; }

        /// <summary>
        /// The lite Subcontractor Agency Code
        /// </summary>
        public string AgencyCode { get; set; }

        /// <summary>
        /// The lite Subcontractor Family Code
        /// </summary>
        public string FamilyCode { get; set; }

        /// <summary>
        /// A value indicating whether stand alone calls for tender are accessible
        /// </summary>
        public Boolean IsStandAloneCallForTenderAccessAllowed { get; set; }

        /// <summary>
        /// The subcontractor code of the remote agency
        /// </summary>
        public String RemoteAgencyCode { get; set; }

        /// <summary>
        /// The lite Subcontractor remote license
        /// </summary>
        public string RemoteLicenseCode { get; set; }
    }
}
