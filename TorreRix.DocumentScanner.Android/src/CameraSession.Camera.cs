using System;
using System.IO;
using Android.Graphics;
using Android.Views;
using TorreRix.DocumentScanner.Android;
using ARect = Android.Graphics.Rect;
using Camera = Android.Hardware.Camera;

/// <summary>
/// The camera session of the scanner view: opens the camera on the view's texture, streams the preview frames to the
/// preview callback through one reused buffer, takes pictures, and turns frames and pictures into bitmaps.
/// </summary>
internal sealed partial class CameraSession
{
    private int? _outputMaxWidth;
    private int? _outputMaxHeight;

    /// <summary>
    /// A session, or null when the device has no camera.
    /// </summary>
    internal static CameraSession Create()
    {
        try
        {
            return Camera.NumberOfCameras > 0 ? new CameraSession() : null;
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Opens the rear camera with its preview drawn on the texture view. Pictures are scaled down to the output bounds.
    /// Returns false when the camera cannot be opened.
    /// </summary>
    internal bool Open(TextureView textureView, int? outputMaxWidth, int? outputMaxHeight, int? detectionWidth, int? detectionHeight)
    {
        try
        {
            Close();
            _outputMaxWidth = outputMaxWidth;
            _outputMaxHeight = outputMaxHeight;
            _nroCamara = 0;
            _camera = Camera.Open(_nroCamara);

            var parameters = _camera.GetParameters();
            _previewWidth = parameters.PreviewSize.Width;
            _previewHeight = parameters.PreviewSize.Height;
            _previewFormat = parameters.PreviewFormat;

            if (textureView?.SurfaceTexture != null)
            {
                _camera.SetPreviewTexture(textureView.SurfaceTexture);
            }

            return true;
        }
        catch (Exception)
        {
            Close();
            return false;
        }
    }

    /// <summary>
    /// Starts the preview. A callback given receives the frames, through a buffer the callback hands back after each one.
    /// </summary>
    internal bool StartPreview(Camera.IPreviewCallback previewCallback = null)
    {
        if (_camera == null)
        {
            return false;
        }

        try
        {
            if (previewCallback != null)
            {
                _previewCallback = previewCallback;
                _camera.SetPreviewCallbackWithBuffer(_previewCallback);
                _camera.AddCallbackBuffer(new byte[_previewWidth * _previewHeight * ImageFormat.GetBitsPerPixel(_previewFormat) / 8]);
            }

            _isTakingPicture = false;
            _camera.StartPreview();
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    internal void RestartPreview()
    {
        try
        {
            _camera?.StopPreview();
        }
        catch (Exception)
        {
        }

        StartPreview();
    }

    internal bool IsTakingPicture()
    {
        return _isTakingPicture;
    }

    /// <summary>
    /// Takes a picture; its JPEG bytes go to the callback. The preview stops until StartPreview is called again.
    /// Returns false while another picture is being taken.
    /// </summary>
    internal bool TakePicture(Camera.IPictureCallback pictureCallback)
    {
        if (_camera == null || _isTakingPicture)
        {
            return false;
        }

        try
        {
            _isTakingPicture = true;
            _pictureCounter++;
            _camera.TakePicture(null, null, pictureCallback);
            return true;
        }
        catch (Exception)
        {
            _isTakingPicture = false;
            return false;
        }
    }

    /// <summary>
    /// The bitmap of a preview frame, through a JPEG of the given quality; null when the frame cannot be read.
    /// </summary>
    internal Bitmap TakePicture(ref byte[] data, int quality)
    {
        try
        {
            var image = new YuvImage(data, _previewFormat, _previewWidth, _previewHeight, null);
            using (var jpeg = new MemoryStream())
            {
                if (!image.CompressToJpeg(new ARect(0, 0, _previewWidth, _previewHeight), quality, jpeg))
                {
                    return null;
                }

                var bytes = jpeg.ToArray();
                return BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length);
            }
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// The bitmap of a picture's JPEG bytes, scaled down to the output bounds; null when they cannot be read.
    /// </summary>
    internal Bitmap LoadPicture(ref byte[] data)
    {
        try
        {
            var bitmap = BitmapFactory.DecodeByteArray(data, 0, data.Length);
            if (bitmap == null)
            {
                return null;
            }

            var tooLarge = (_outputMaxWidth.HasValue && bitmap.Width > _outputMaxWidth) || (_outputMaxHeight.HasValue && bitmap.Height > _outputMaxHeight);
            return tooLarge ? BitmapTools.ScaleBitmap(bitmap, _outputMaxWidth, _outputMaxHeight, false, true) : bitmap;
        }
        catch (Exception)
        {
            return null;
        }
    }

    internal void SetTorchLight(bool on)
    {
        if (_camera == null)
        {
            return;
        }

        try
        {
            var parameters = _camera.GetParameters();
            parameters.FlashMode = on ? Camera.Parameters.FlashModeTorch : Camera.Parameters.FlashModeOff;
            _camera.SetParameters(parameters);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Stops the preview and releases the camera.
    /// </summary>
    internal void Close()
    {
        var camera = _camera;
        _camera = null;
        _isTakingPicture = false;
        if (camera == null)
        {
            return;
        }

        try
        {
            camera.SetPreviewCallbackWithBuffer(null);
            camera.StopPreview();
        }
        catch (Exception)
        {
        }

        camera.Release();
    }
}
