using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace TorreRix.AndroidMobile.Layout
{
    /// <summary>
    /// Main layout of the fragments that build their screen in code (authentication, object
    /// properties): vertical, as wide as its parent, holding the views they add to it.
    /// </summary>
    public class MainWorkFlowLinearLayout : LinearLayout
    {
        public MainWorkFlowLinearLayout(Context context) : base(context)
        {
            Orientation = Orientation.Vertical;
            LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
        }

        public MainWorkFlowLinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
