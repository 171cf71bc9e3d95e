using System;

namespace TorreRix.Engine.API.DispatchWeb
{
  /// <summary>
  /// Every option is nullable, so a caller sets only what it needs and null leaves that setting
  /// unspecified; margins are whole millimetres.
  /// </summary>
  public class ReportPaperOptions
  {
    /// <summary>
    /// Type de papier
    /// </summary>
    public EPaperSizeType? SizeType { get; set; }

    /// <summary>
    /// Orientation du papier
    /// </summary>
    public EPaperOrientation? Orientation { get; set; }

    /// <summary>
    /// Marge basse en millimètre
    /// </summary>
    public int? BottomMargin { get; set; }

    /// <summary>
    /// Marge gauche en millimètre
    /// </summary>
    public int? LeftMargin { get; set; }

    /// <summary>
    /// Marge haute en millimètre
    /// </summary>
    public int? TopMargin { get; set; }

    /// <summary>
    /// Marge droite en millimètre
    /// </summary>
    public int? RightMargin { get; set; }
  }
}
