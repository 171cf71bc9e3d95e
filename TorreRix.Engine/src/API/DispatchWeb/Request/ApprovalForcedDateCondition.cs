/*
 * Data holder pairing a nullable UTC date with an integer Condition value.
 */
using System;

namespace TorreRix.Engine.API.DispatchWeb.Request
{
  public class ApprovalForcedDateCondition
  {
    public DateTime? UtcDate { get; set; }

    public int Condition { get; set; }
  }
}
