/// <summary>
/// The step of the overlay: waiting for the picture (the default), picture under analysis, corners being adjusted.
/// </summary>
internal enum OverlayMode
{
    TakePictureInstruction,
    UnderAnalyse,
    AnalysingDocument
}
