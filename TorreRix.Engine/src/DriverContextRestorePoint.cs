namespace TorreRix.Engine
{
    /// <summary>
    /// The point a frame's driver data goes back to (Frame.RestorePoint, kept with the frame).
    /// </summary>
    public class DriverContextRestorePoint
    {
    }
}
