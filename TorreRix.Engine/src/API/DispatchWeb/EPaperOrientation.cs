/*
 * Page orientation choice, where zero, Default, applies when nothing was chosen.
 */
namespace TorreRix.Engine.API.DispatchWeb
{
  public enum EPaperOrientation
  {
    Default,
    Portrait,
    Landscape,
  }
}
