/*
 * Carries a customer's code, label, agency and family codes, enabled flag and operation address
 * for the dispatch API.
 */
using TorreRix.Engine.API.DispatchOrderer.Addresses;

namespace TorreRix.Engine.API.DispatchOrderer.Customers
{
    // See Customer.
    public class CustomerV1Dto : IDispatchApiDto
    {
        public string Code { get; set; }
        public string Label { get; set; }
        public string AgencyCode { get; set; }
        public string CustomerFamilyCode { get; set; }
        public bool IsEnabled { get; set; }
        /// <summary>
        /// This is a nested address DTO, and it is null unless it is assigned.
        /// </summary>
        public AddressV1Dto OperationAddress { get; set; }

        /// <summary>
        /// Id is a string and is a separate field from Code.
        /// </summary>
        public string Id { get; set; }
    }
}
