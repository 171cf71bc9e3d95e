using TorreRix.DocumentScanner.Android;

internal sealed partial class DocumentOverlayView
{
    /// <summary>
    /// Redraws the overlay. Detection runs on pool threads, so the redraw is posted to the main looper.
    /// </summary>
    private void RealTimeFocus()
    {
        AndroidTools.PostToMainLooper(Invalidate);
    }
}
