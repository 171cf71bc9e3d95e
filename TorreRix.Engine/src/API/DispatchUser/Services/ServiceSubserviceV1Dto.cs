/*
 * Subservice code and label, with its VAT code and a flag saying whether the orderer may change
 * its quantity.
 */
using TorreRix.Engine.API.DispatchUser.Services;

namespace TorreRix.Engine.API.DispatchUser.Services
{
    public class ServiceSubserviceV1Dto : IDispatchApiDto
    {
        public string Code { get; set; }
        public string Label { get; set; }
        public string VatCode { get; set; }
        public bool IsQuantityModifiableByOrderer { get; set; }
    }
}
