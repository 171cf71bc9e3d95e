using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Hardware;
using Android.Util;
using Android.Widget;
using Android.OS;
using Com.Google.Android.Cameraview;
using TorreRix.DocumentScanner.Android;
using TorreRix.DocumentScanner.Core;
using Android.Views;
using ARect = Android.Graphics.Rect;
using AUtil=Android.Util;
using System.Threading;

namespace TorreRix.DocumentScanner.Android
{
    /// <summary>
    /// A view to show a image scanner
    /// </summary>
    /// <seealso cref="Android.Widget.FrameLayout" />
    /// <seealso cref="Android.Hardware.Camera.IPreviewCallback" />
    public sealed partial class DocumentScannerView : FrameLayout, global::Android.Hardware.Camera.IPreviewCallback
    {
        #region Singleton/Constructor

        /// <summary>
        /// The progressive algorithm is on by default and can be changed through
        /// UseProgressiveAlgorithm.
        /// </summary>
        internal readonly DocumentScannerManager scannerManager = new DocumentScannerManager
        {
            UseProgressiveAlgorithm = true
        };

        private int? _outputMaxWidth;
        private int? _outputMaxHeight;

        /// <summary>
        /// Detection frames are downscaled to at most these bounds. A null bound is never used as a
        /// reason to scale.
        /// </summary>
        private int? _imageDetectionWidth = DocumentScannerManager.SuggestedImageDetectionWidth;
        private int? _imageDetectionHeight = DocumentScannerManager.SuggestedImageDetectionHeight;

        /// <summary>
        /// Constructor used by the runtime when it wraps an existing Java view. There is no context
        /// argument, so the application context is used.
        /// </summary>
        public DocumentScannerView(System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
            Init(global::Android.App.Application.Context);
        }

        public DocumentScannerView(Context context)
            : base(context)
        {
            Init(context);
        }

        public DocumentScannerView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Init(context);
        }

        public DocumentScannerView(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            Init(context);
        }

        public static string ActivateTorchLabel = "POINT CAMERA AT A BRIGHT AREA";
        public static string CaptureInstructionLabel = "Tap on the screen to capture the image";
        public static string TakePictureInstructionLabel = "CAPTURING DOCUMENT";
        public static string ImageUnderAnalyzeLabel = "IMAGE UNDER ANALYZE";
        public static string CropInstructionLabel = "Adjust the edges before cropping the image";
        public static string ManualModeLabel = "MANUAL MODE";

        public static bool IsAvailable
        {
            get
            {
                // Needs API level 22 or higher.
                return (int)global::Android.OS.Build.VERSION.SdkInt >= 22;
            }
        }

        #endregion

        private CameraView _cameraView;
        internal DocumentOverlayView controlPanel;
        internal Bitmap lastBitmap;
        internal CameraSession session;
        internal int capturedWidth;
        internal int capturedHeight;
        /// <summary>
        /// 0 means idle and 1 means a detection is running. DetectDocument and OnPreviewFrame share
        /// it to keep detections from overlapping.
        /// </summary>
        private int _sharedLocker;
        private Document _lastDocument;

        /// <summary>
        /// The camera view is added before the overlay, so the overlay is drawn on top of the
        /// preview. Facing 0 selects the rear camera.
        /// </summary>
        private void Init(Context context)
        {
            _cameraView = new CameraView(context)
            {
                LayoutParameters = new FrameLayout.LayoutParams(
                    ViewGroup.LayoutParams.MatchParent,
                    ViewGroup.LayoutParams.MatchParent),
                Facing = 0,
                AutoFocus = true,
                AdjustViewBounds = true
            };

            AddView(_cameraView);

            controlPanel = new DocumentOverlayView(context)
            {
                LayoutParameters = new FrameLayout.LayoutParams(
                    ViewGroup.LayoutParams.MatchParent,
                    ViewGroup.LayoutParams.MatchParent)
            };

            controlPanel.SetGravity(GravityFlags.Bottom | GravityFlags.Right);
            controlPanel.Orientation = Orientation.Vertical;
            controlPanel.SetBackgroundColor(Color.Transparent);
            controlPanel.SetScannerView(this);
            AddView(controlPanel);

            KeepScreenOn = true;

            // The camera starts only after the view is attached to a window, because the inner
            // texture view must exist before the session opens.
            ViewAttachedToWindow += OnViewAttachedToWindow;
        }

        #region Public Members

        /// <summary>
        /// Returns null at once when another detection holds the lock, so callers must handle a
        /// null result. capturedWidth and capturedHeight always keep the full-size dimensions, even
        /// when detection runs on a scaled copy.
        /// </summary>
        internal Document DetectDocument(Bitmap bitmap, bool applyTransformation)
        {
            // Verify if another image is under analyze, if so do not interrupt it.
            if (Interlocked.CompareExchange(ref _sharedLocker, 1, 0) != 0)
            {
                return null;
            }

            try
            {
                capturedWidth = bitmap.Width;
                capturedHeight = bitmap.Height;

                // The image is scaled only when one dimension is over its bound. For example, a
                // 1920x1080 frame with a width bound of 1000 is scaled down, while an 800x600
                // frame is used as is.
                var imageToProcess = (_imageDetectionWidth.HasValue && bitmap.Width > _imageDetectionWidth) ||
                    (_imageDetectionHeight.HasValue && bitmap.Height > _imageDetectionHeight) ?
                    BitmapTools.ScaleBitmap(
                        bitmap,
                        _imageDetectionWidth,
                        _imageDetectionHeight,
                        false,
                        true) :
                    bitmap;

                if (DetectionMode == DetectionModeEnum.Manual)
                {
                    // Manual mode clears the smoothing cache, so edges from earlier frames do not
                    // shift a new detection.
                    scannerManager.ResetDocumentEdgeSmoothingCache();
                }

                var doc = scannerManager.Scan(imageToProcess.GetImageMat(), null, applyTransformation);

                if (imageToProcess != bitmap)
                {
                    imageToProcess.Dispose();
                }

                SetLastDocument(doc);

                // The overlay is updated only when a document is found, so it keeps the last
                // outline found while nothing new is detected.
                if (GetLastDocument().Found)
                {
                    controlPanel.SetDocument(GetLastDocument());
                }

                return GetLastDocument();
            }
            finally
            {
                // Releasing the lock in finally lets a failed scan free the lock for the next
                // frame.
                Interlocked.Exchange(ref _sharedLocker, 0);
            }
        }

        /// <summary>
        /// Returns false when the session cannot be created or opened. The overlay refreshes before
        /// the preview starts.
        /// </summary>
        public bool Start()
        {
            session = CameraSession.Create();
            if (session == null)
            {
                return false;
            }

            var textureView = AndroidTools.GetInnerViewByType<TextureView>(_cameraView);

            // Open Camera
            if (!session.Open(textureView, OutputMaxWidth, OutputMaxHeight, ImageDetectionWidth, ImageDetectionHeight))
            {
                return false;
            }

            controlPanel.RefreshControls();

            return session.StartPreview(this);
        }

        public void Stop()
        {
            session?.Close();
        }

        /// <summary>
        /// Called when [preview frame].
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="camera">The camera.</param>
        public void OnPreviewFrame(byte[] data, Camera camera)
        {
            try
            {
                #region Hardware Auto Processing

                // Validates if there is not another image process occurring before start a auto capture operation
                var proceedWithOperation = _sharedLocker == 0;

                if (proceedWithOperation && !session.IsTakingPicture())
                {
                    // Semi-automatic mode detects only while the overlay is in its default state.
                    if (DetectionMode == DetectionModeEnum.Auto || (DetectionMode == DetectionModeEnum.SemiAuto && controlPanel.overlayState == default))
                    {
                        // The frame is decoded here on the preview thread, and detection runs on a
                        // thread-pool thread.
                        lastBitmap = session.TakePicture(ref data, 40);

                        if (lastBitmap != null)
                        {
                            // Queue a work item to process the preview
                            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(ProcessImage), lastBitmap);
                        }
                    }
                }

                #endregion

                // Re-queue the buffer for the next preview (!important)
                camera.AddCallbackBuffer(data);
            }
            catch (System.Exception ex)
            {
                ReportUnhandledException(this, ERROR_DSV_ONPREVIEWFRAME_LISTENER, ex);
            }

            return;
        }

        /// <summary>
        /// The bitmap is passed on to the handler, which must dispose it. With no handler, it is
        /// disposed here.
        /// </summary>
        internal void NotifyDocumentCaptured(Bitmap bitmap)
        {
            // If there is no one listening, dispose it
            if (DocumentCaptured == null)
            {
                bitmap.Dispose();
                return;
            }

            // If there is anyone listening, call it
            DocumentCaptured(this, bitmap);
        }

        public delegate void DocumentCapturedDelegate(object sender, Bitmap bitmap);
        public event DocumentCapturedDelegate DocumentCaptured;

        public delegate void UnhandledExceptionDelegate(object sender, string method, System.Exception ex);
        /// <summary>
        /// The event is static, so one handler receives errors from every scanner view.
        /// </summary>
        public static event UnhandledExceptionDelegate UnhandledException;

        /// <summary>
        /// Helper method used to properly handle unhandled exceptions. It aims to avoid runtime crashes
        /// and instead treat those.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="method">Method.</param>
        /// <param name="ex">Ex.</param>
        internal static void ReportUnhandledException(object sender, string method, System.Exception ex)
        {
            // When an OOM exception is captured and GC collection is forced to free memory.
            if (ex is System.OutOfMemoryException)
            {
                // After an out-of-memory error, a collection is forced so that the next frame has
                // memory to work with.
                System.GC.Collect();
            }

            UnhandledException?.Invoke(sender, method, ex);
        }

        #endregion

        #region Public Properties

        // State

        /// <summary>
        /// Gets or sets the image detection width.
        /// </summary>
        /// <value>
        /// The image detection width.
        /// </value>
        public int? ImageDetectionWidth
        {
            get { return _imageDetectionWidth; }
            set { _imageDetectionWidth = value; }
        }

        /// <summary>
        /// Gets or sets the image detection height.
        /// </summary>
        public int? ImageDetectionHeight
        {
            get { return _imageDetectionHeight; }
            set { _imageDetectionHeight = value; }
        }

        public int? OutputMaxWidth
        {
            get { return _outputMaxWidth; }
            set { _outputMaxWidth = value; }
        }

        public int? OutputMaxHeight
        {
            get { return _outputMaxHeight; }
            set { _outputMaxHeight = value; }
        }

        internal Document GetLastDocument()
        {
            return _lastDocument;
        }

        internal void SetLastDocument(Document document)
        {
            _lastDocument = document;
        }

        /// <summary>
        /// Gets or sets the crop mode.
        /// </summary>
        /// <value>
        /// The crop mode.
        /// </value>
        public DetectionModeEnum DetectionMode { get; set; } = DetectionModeEnum.SemiAuto;

        /// <summary>
        /// Gets or sets a value indicating whether [use torch by default].
        /// </summary>
        /// <value>
        /// <c>true</c> if [use torch by default]; otherwise, <c>false</c>.
        /// </value>
        public bool UseTorchByDefault { get; set; } = false;

        /// <summary>
        /// Enables or disables the progressive algorithm.
        /// </summary>
        public bool UseProgressiveAlgorithm
        {
            get { return scannerManager.UseProgressiveAlgorithm; }
            set { scannerManager.UseProgressiveAlgorithm = value; }
        }

        /// <summary>
        /// Gets or sets the document edge smoothing level based on the latest documents found.
        /// Set this value to 0 to ignore the smoothing feature.
        /// </summary>
        /// <value>
        /// The document edge smoothing level.
        /// </value>
        public int DocumentEdgeSmoothingLevel
        {
            get { return scannerManager.DocumentEdgeSmoothingLevel; }
            set { scannerManager.DocumentEdgeSmoothingLevel = value; }
        }

        /// <summary>
        /// Gets or sets the maximum configuration test.
        /// </summary>
        /// <value>
        /// The maximum configuration test.
        /// </value>
        public int MaxConfigurationTest
        {
            get { return scannerManager.MaxConfigurationTest; }
            set { scannerManager.MaxConfigurationTest = value; }
        }

        #endregion

        private void OnViewAttachedToWindow(object sender, ViewAttachedToWindowEventArgs e)
        {
            // The 200 ms delay gives the camera view time to build its inner texture view before
            // Start looks for it. Start's return value is ignored here.
            AndroidTools.PostToMainLooperDelayed(() =>
            {
                Start();

            }, 200);
        }

        /// <summary>
        /// Entry point for the thread pool. The state object is always the Bitmap queued in
        /// OnPreviewFrame.
        /// </summary>
        private void ProcessImage(object image)
        {
            try
            {
                DetectDocument((Bitmap)image, false);
            }
            catch (System.Exception ex)
            {
                ReportUnhandledException(this, ERROR_DSV_ONPREVIEWFRAME_LISTENER, ex);
            }
        }

        public enum DetectionModeEnum
        {
            Manual,
            SemiAuto,
            Auto
        }
    }
}
