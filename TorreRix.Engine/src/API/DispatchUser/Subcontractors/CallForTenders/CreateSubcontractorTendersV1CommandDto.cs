/*
 * Command that carries a call for tender id and the lite subcontractor tender entries to create
 * under that call.
 */
namespace TorreRix.Engine.API.DispatchUser.Subcontractors.CallForTenders
{
    using TorreRix.Engine.API.DispatchUser.Individuals.Subcontractors.CallForTenders;
    using System.Collections.Generic;

    public class CreateSubcontractorTendersV1CommandDto : IDispatchApiDto
    {
        public string CallForTenderId { get; set; }

        public List<SubcontractorTenderV1DtoLite> SubcontractorTenders { get; set; }
    }
}
