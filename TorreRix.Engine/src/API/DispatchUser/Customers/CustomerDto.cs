/*
 * Carries a customer's identity, its agency and family codes and labels, and an EDI configuration
 * id that stays null when none is set.
 */
using System;
namespace TorreRix.Engine.API.DispatchUser.Customers
{
    public class CustomerDto : IDispatchApiDto
    {
        public Guid Uid { get; set; }
        public string Code { get; set; }
        public string Label { get; set; }
        public string AgencyCode { get; set; }
        public string CustomerFamilyCode { get; set; }
        public string CustomerFamilyLabel { get; set; }
        public int? EdiConfigurationId { get; set; }
    }
}
