/*
 * Wraps the Syncfusion SfAutoComplete control so it can be created without a context argument,
 * using AndroidContext.GetAndroidContentContext() instead. The JNI-handle constructor builds a new
 * control on that same context rather than wrapping the handle it receives.
 */
using System;

using Android.Content;
using Android.Runtime;
using Android.Util;

using Com.Syncfusion.Autocomplete;

using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;

namespace TorreRix.AndroidMobile.Controls.Tools
{
    public class SfAutoCompleteWrapper : SfAutoComplete
    {
        public SfAutoCompleteWrapper() : base(AndroidContext.GetAndroidContentContext())
        {
        }

        public SfAutoCompleteWrapper(Context context) : base(context)
        {
        }

        public SfAutoCompleteWrapper(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public SfAutoCompleteWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(AndroidContext.GetAndroidContentContext())
        {
            // The handle and ownership arguments are not used; they only go through Unused().
            javaReference.Unused();
            transfer.Unused();
        }
    }
}
