namespace TorreRix.Engine.API.DispatchWeb
{
  /// <summary>
  /// Role of the person placing an order within the approval flow.
  /// </summary>
  public enum TypeApprobationOrderer
  {
    DependentOfApproval,
    Approver,
  }
}
