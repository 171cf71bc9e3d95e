// Stand-in of the Google CameraView library binding (Com.Google.Android.Cameraview): a frame holding the
// TextureView that the camera preview is drawn on, with the settings the app gives it.
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Com.Google.Android.Cameraview
{
    public class CameraView : FrameLayout
    {
        public CameraView(Context context)
            : this(context, null)
        {
        }

        public CameraView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            AddView(new TextureView(context));
        }

        /// <summary>
        /// The camera used: 0 the back one, 1 the front one.
        /// </summary>
        public int Facing { get; set; }

        public bool AutoFocus { get; set; }

        public bool AdjustViewBounds { get; set; }
    }
}
