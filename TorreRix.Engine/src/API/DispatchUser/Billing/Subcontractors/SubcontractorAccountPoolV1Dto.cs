/*
 * Extends the lite pool shape with the main subcontractor object and a member list; nothing here
 * keeps the inherited MainSubcontractorId in step with MainSubcontractor.
 */
using System.Collections.Generic;

using TorreRix.Engine.API.DispatchUser.Individuals.Subcontractors;

namespace TorreRix.Engine.API.DispatchUser.Billing.Subcontractors
{
  public class SubcontractorAccountPoolV1Dto : SubcontractorAccountPoolV1DtoLite
  {
    public SubcontractorV1DtoLite MainSubcontractor { get; set; }

    public IList<SubcontractorSummaryV1Dto> Subcontractors { get; set; }
  }
}
