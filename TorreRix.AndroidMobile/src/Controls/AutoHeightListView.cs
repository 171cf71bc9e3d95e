/*
 * A ListView that measures itself tall enough for its rows instead of a scrolling window, by
 * replacing the parent's height constraint during measurement.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using TorreRix.Engine;
using Java.Lang;

namespace TorreRix.AndroidMobile.Controls
{
    public class AutoHeightListView : ListView
    {
        public AutoHeightListView(Context context) : base(context)
        {
        }

        public AutoHeightListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AutoHeightListView(System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            try
            {
                // HACK!
                int heightSpec = MeasureSpec.MakeMeasureSpec(int.MaxValue >> 2, MeasureSpecMode.AtMost);
                // The incoming height spec is ignored. int.MaxValue >> 2 fits in the 30-bit size
                // field of a MeasureSpec, whose top two bits hold the mode, so AtMost with it
                // gives ListView room for its rows.
                base.OnMeasure(widthMeasureSpec, heightSpec);
            }
            catch (Exception e)
            {
                // Measurement errors are logged here rather than rethrown.
                WorkflowEngine.PlatformSpecific.LogError(null, $"AndroidPlatformSpecific::OnMeasure() {e.GetDetailedMessage()}", e);
            }
        }
    }
}
