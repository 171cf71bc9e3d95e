/*
 * Civility of a person; Undefined is zero, so unset values read as Undefined.
 */
namespace TorreRix.Engine.API.DispatchWeb
{
  public enum EGender
  {
    Undefined,
    Mister,
    Madam,
    Miss,
  }
}
