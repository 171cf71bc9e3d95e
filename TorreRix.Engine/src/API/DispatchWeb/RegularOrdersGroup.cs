/*
 * Plain data holder pairing a group's Id, Code and Libelle with a default flag.
 */
namespace TorreRix.Engine.API.DispatchWeb
{
  public class RegularOrdersGroup
  {
    public int Id { get; set; }

    public string Code { get; set; }

    public string Libelle { get; set; }

    public bool IsDefaultGroup { get; set; }
  }
}
