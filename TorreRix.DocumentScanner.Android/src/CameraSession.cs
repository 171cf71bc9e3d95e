/*
 * Holds the state of one camera session: preview size and format, the camera, its preview
 * callback, and picture-capture tracking; disposing it runs Close.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Hardware;
using Android.OS;
using Android.Views;
using ARect = Android.Graphics.Rect;
using Camera = Android.Hardware.Camera;

internal sealed partial class CameraSession : IDisposable
{
    private int _previewWidth;
    private int _previewHeight;
    private ImageFormatType _previewFormat;
    private bool _isTakingPicture;
    private int _pictureCounter;
    private Camera _camera;
    private Camera.IPreviewCallback _previewCallback;
    private int _nroCamara;

    internal CameraSession()
    {
    }

    public void Dispose()
    {
        // Disposal goes through Close, so a using block and Stop end the session the same way.
        Close();
    }
}
