/*
 * Extends the lite subcontractor with one account pool and a list of further managed account
 * pools, both in lite form.
 */
using TorreRix.Engine.API.DispatchUser.Billing.Subcontractors;
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchUser.Individuals.Subcontractors
{
    public class SubcontractorV1Dto : SubcontractorV1DtoLite
    {
        public SubcontractorAccountPoolV1DtoLite SubcontractorAccountPool { get; set; }

        public IList<SubcontractorAccountPoolV1DtoLite> ManagedSubcontractorAccountPools { get; set; }
    }
}
