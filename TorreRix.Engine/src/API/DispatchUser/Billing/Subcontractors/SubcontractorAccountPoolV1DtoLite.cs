/*
 * Base pool shape with a string Id and Code, a label, and an int id for the main subcontractor.
 */
namespace TorreRix.Engine.API.DispatchUser.Billing.Subcontractors
{
  public class SubcontractorAccountPoolV1DtoLite : IDispatchApiDto
  {
    public string Id { get; set; }

    public string Code { get; set; }

    public string Label { get; set; }

    public int MainSubcontractorId { get; set; }
  }
}
