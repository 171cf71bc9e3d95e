/*
 * Binds PackageTypeSynthesisViewModel items to the rows of an Android ListView. GetView either
 * inflates the PackageSynthesisDetails layout or reuses the recycled row it is given. It then
 * fills the header and subheader and gives the nested ListView a StringListViewAdapter for the
 * item's synthesis strings. Count, the indexer and GetView all read ListPackagesViewModel, which
 * the two-argument constructor sets together with the context used for inflating. Errors while
 * binding do not propagate: the row passed in is returned, and unexpected errors are also logged.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.ViewModels.DispatchMobile;
using System;
using System.Collections.Generic;

namespace TorreRix.AndroidMobile.Adapters
{
    /// <summary>
    /// Each row shows a header, a subheader and a nested list of synthesis strings in red.
    /// </summary>
    internal class PackageSynthesisListViewAdapter : BaseAdapter<PackageTypeSynthesisViewModel>
    {
        /// <summary>
        /// Used only to inflate new rows; the two constructors that take no context leave it null.
        /// </summary>
        private readonly Android.Content.Context context;

        /// <summary>
        /// Leaves both the context and the item list unset.
        /// </summary>
        public PackageSynthesisListViewAdapter()
        {
        }

        /// <summary>
        /// Used by the Android runtime when it wraps an existing Java-side instance.
        /// </summary>
        public PackageSynthesisListViewAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public PackageSynthesisListViewAdapter(Context context, List<PackageTypeSynthesisViewModel> items)
        {
            // Keeps the caller's list instance, so changes made to it show on the next redraw of
            // the list.
            this.ListPackagesViewModel = items;
            this.context = context;
        }

        public List<PackageTypeSynthesisViewModel> ListPackagesViewModel { get; set; }

        public override int Count
        {
            get { return this.ListPackagesViewModel.Count; }
        }

        public override PackageTypeSynthesisViewModel this[int position]
        {
            get { return this.ListPackagesViewModel[position]; }
        }

        public override long GetItemId(int position)
        {
            // The id is the position itself, so an item's id changes when items are inserted or
            // removed before it.
            return position;
        }

        public override Android.Views.View GetView(int position, Android.Views.View convertView, ViewGroup parent)
        {
            try
            {
                // A recycled row is reused, so fields left unset for this item keep the values
                // from the previous item.
                var view = convertView ?? LayoutInflater.From(this.context).Inflate(Resource.Layout.PackageSynthesisDetails, parent, false);

                // Guards against the inflater returning no view, so the lookups below never run on
                // null.
                if (view == null)
                    throw new InvalidOperationException("PackageSynthesisDetails layout is null");

                var headerTextView = view.GetViewById<Android.Widget.TextView>(Resource.Id.PackageSynthesisHeader);

                // Without a list, only the header is hidden; the other row fields are not touched.
                if (this.ListPackagesViewModel != null)
                {
                    if (!string.IsNullOrEmpty(this.ListPackagesViewModel[position].Header))
                    {
                        headerTextView.SetTextAndVisibility(this.ListPackagesViewModel[position].Header);
                    }
                    else
                    {
                        headerTextView.Visibility = ViewStates.Gone;
                    }

                    var subHeaderTextView = view.GetViewById<Android.Widget.TextView>(Resource.Id.PackageSynthesisSubHeader);

                    if (!string.IsNullOrEmpty(this.ListPackagesViewModel[position].SubHeader))
                    {
                        subHeaderTextView.SetTextAndVisibility(this.ListPackagesViewModel[position].SubHeader);
                    }
                    else
                    {
                        subHeaderTextView.Visibility = ViewStates.Gone;
                    }

                    // An empty or null synthesis clears any nested adapter from a recycled row.
                    if (this.ListPackagesViewModel[position].Synthesis != null && this.ListPackagesViewModel[position].Synthesis.Count > 0)
                    {
                        var listView = view.GetViewById<Android.Widget.ListView>(Resource.Id.ListSynthesisOfProductType);

                        if (listView != null)
                        {
                            // A new nested adapter is built on every bind, because a recycled row
                            // may hold the strings of another item.
                            var listViewAdapter = new StringListViewAdapter(view.Context, this.ListPackagesViewModel[position].Synthesis, Color.Red);
                            listView.Adapter = listViewAdapter;
                            // Runs after the adapter is set, so the adjustment sees the rows that
                            // adapter supplies.
                            listView.SetHeightBasedOnChildren();
                        }
                    }
                    else
                    {
                        var emptyListView = view.GetViewById<Android.Widget.ListView>(Resource.Id.ListSynthesisOfProductType);

                        if (emptyListView != null)
                            emptyListView.Adapter = null;
                    }
                }
                else
                {
                    headerTextView.Visibility = ViewStates.Gone;
                }

                return view;
            }
            catch (ArgumentException)
            {
                // May return null when a fresh row was being built. This exception type is not
                // logged.
                return convertView;
            }
            catch (ObjectDisposedException)
            {
                // Also returned without logging, as with ArgumentException above.
                return convertView;
            }
            catch (Exception ex)
            {
                // Any other exception is logged with SendLogForced set, and the row passed in is
                // still returned.
                new WorkflowResponse(ex) { SendLogForced = true }.LogAsError();

                return convertView;
            }
        }
    }
}
