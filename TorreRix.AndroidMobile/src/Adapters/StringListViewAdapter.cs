/*
 * Binds a list of strings to rows of a list view, each row being the StringListViewItem layout
 * with its text view filled from Items. The text color is fixed at construction, black unless
 * given, and the text size comes from MathAndUnitTools.PixelToSp. Item IDs are the row positions,
 * and row creation errors fall back to returning the recycled view.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using TorreRix.AndroidMobile.Tools;
using System;
using System.Collections.Generic;
using TorreRix.Engine.Core;
using TorreRix.Engine.Tools;
using TorreRix.Engine;

namespace TorreRix.AndroidMobile.Adapters
{
    internal class StringListViewAdapter : BaseAdapter<String>
    {
        /// <summary>
        /// Applied to every row in GetView; set once by the constructors.
        /// </summary>
        readonly Android.Graphics.Color itemTextColor;
        private readonly Context context;

        public StringListViewAdapter() { }

        public StringListViewAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// Count and the indexer read this property on each call, so assigning a new list changes
        /// what they report.
        /// </summary>
        public List<String> Items { get; set; }

        public StringListViewAdapter(Context context, List<String> items, Android.Graphics.Color itemTextColor)
        {
            // A null list is rejected here, which keeps Count and the indexer from reading a null
            // Items.
            this.Items = items ?? throw new ArgumentNullException("items", "StringListViewAdapter : items is null");
            this.context = context;
            this.itemTextColor = itemTextColor;
        }

        public StringListViewAdapter(Context context, List<String> items)
        {
            this.Items = items ?? throw new ArgumentNullException("items", "StringListViewAdapter : items is null");
            this.context = context ?? throw new ArgumentNullException("context", "StringListViewAdapter : context is null");

            // Without an explicit color, rows are drawn in black.
            this.itemTextColor = Android.Graphics.Color.Black;
        }

        public override int Count
        {
            get { return Items.Count; }
        }

        public override String this[int position]
        {
            get { return Items[position]; }
        }

        public override long GetItemId(int position)
        {
            // The ID is the position itself, so IDs are not tied to the string values.
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            try
            {
                // Recycled rows are reused; otherwise a new row is inflated, unattached to parent.
                var view = convertView ?? LayoutInflater.From(context).Inflate(Resource.Layout.StringListViewItem, parent, false);

                var textView = view.GetViewById<Android.Widget.TextView>(Resource.Id.StringListViewItemText);

                textView.Text = Items[position];
                textView.SetTextColor(this.itemTextColor);
                // The size is recomputed on every bind, also for recycled rows.
                textView.TextSize = (float)MathAndUnitTools.PixelToSp(9);

                return view;
            }
            catch (ArgumentException)
            {
                // Argument and disposal errors are swallowed without logging and the recycled view
                // is returned, which is null when nothing was being recycled.
                return convertView;
            }
            catch (ObjectDisposedException)
            {
                return convertView;
            }
            catch (Exception ex)
            {
                // Any other failure is logged as an error with sending forced, then the recycled
                // view is returned as well.
                new WorkflowResponse(ex) { SendLogForced = true }.LogAsError();

                return convertView;
            }
        }
    }
}
