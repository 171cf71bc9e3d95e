/*
 * A LinearLayout base that inflates a layout resource into itself and finds child views inside it.
 * The three-argument constructor checks its arguments, stores the parent, then calls Inflate,
 * which clears old children and adds the inflated view as the only child, kept in InnerView.
 * GetControl searches InnerView, so Inflate must run first. The inflater comes from the app-wide
 * context, not the constructor's context, and is released on disposal.
 */
using System;

using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using TorreRix.Engine;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.AndroidMobile.Tools
{
    using System.Diagnostics.CodeAnalysis;

    public class PresenterBaseClass : LinearLayout
    {
        private readonly ViewGroup parentView;
        private LayoutInflater inflater = (LayoutInflater)AndroidContext.GetAndroidContentContext().GetSystemService(Android.Content.Context.LayoutInflaterService);

        public PresenterBaseClass(Context context)
            : base(context)
        {
        }

        public PresenterBaseClass(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public PresenterBaseClass(Context context, ViewGroup parent)
            : base(context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            this.parentView = parent ?? throw new ArgumentNullException("parent");
        }

        public PresenterBaseClass(Context context, ViewGroup parent, int resourceLayoutId)
            : this(context, parent)
        {
            // Runs after the chained constructor so parentView is already set for the inflater.
            this.Inflate(resourceLayoutId);
        }

        public View InnerView { get; set; }

        internal void Inflate(int resourceLayoutId)
        {
            this.RemoveAllViews();
            // Passing false gives the parent only for layout parameters; the view is attached by
            // AddView below. With the first two constructors parentView stays null.
            this.InnerView = this.inflater.Inflate(resourceLayoutId, this.parentView, false);
            if (this.InnerView == null)
            {
                LoggingTools.LogError(string.Format("{0}::Inflate({1}) returns null", GetType().Name, resourceLayoutId), true);
            }

            this.AddView(this.InnerView);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1#", Justification = "Invariant argument")]
        internal T GetControl<T>(int controlId) where T : View
        {
            // Searches only the inflated layout, so it needs InnerView set by Inflate.
            return this.InnerView.GetViewById<T>(controlId);
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && this.inflater != null)
                {
                    this.inflater.SafeDispose();
                    // Nulling the field makes a second Dispose skip this release.
                    this.inflater = null;
                }

                // Errors from the Java or managed side during disposal are swallowed, so Dispose
                // never throws.
                base.Dispose(disposing);
            }
            // ReSharper disable EmptyGeneralCatchClause
            catch (Java.Lang.RuntimeException e)
            // ReSharper restore EmptyGeneralCatchClause
            { e.IgnoreThisException(); }
            catch (Exception e)
            // ReSharper restore EmptyGeneralCatchClause
            { e.IgnoreThisException(); }
        }
    }
}
