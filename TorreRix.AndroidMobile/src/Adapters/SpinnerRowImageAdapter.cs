/*
 * Shows each bitmap of a list as an image row in a spinner, both for the selected item and for the
 * open dropdown. GetView and GetDropDownView both hand off to GetCustomView, which inflates the
 * spinner_row_image layout (or reuses a recycled view) and sets the bitmap at the given position.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using TorreRix.AndroidMobile.Tools;
using System.Collections.Generic;

namespace TorreRix.AndroidMobile.Adapters
{
    internal class SpinnerRowImageAdapter : ArrayAdapter<Bitmap>
    {
        /// <summary>
        /// Same list handed to the base ArrayAdapter, kept here so rows can be indexed by position
        /// directly.
        /// </summary>
        private readonly IList<Bitmap> objects;

        public SpinnerRowImageAdapter(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public SpinnerRowImageAdapter(Context context, IList<Bitmap> objects) : base(context, Resource.Layout.spinner_row_image, objects)
        {
            this.objects = objects;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return GetCustomView(position, convertView, parent);
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return GetCustomView(position, convertView, parent);
        }

        private View GetCustomView(int position, View convertView, ViewGroup parent)
        {
            var row = this.objects[position];
            LayoutInflater inflater = LayoutInflater.From(this.Context);

            // A recycled convertView is reused as is; only when none is given is a new row
            // inflated, unattached to parent.
            View view = convertView ?? inflater.Inflate(Resource.Layout.spinner_row_image, parent, false);

            var imageView = view.GetViewById<Android.Widget.ImageView>(Resource.Id.SpinnerRowImageView);

            // A row layout without SpinnerRowImageView is returned without any image set.
            if (imageView == null)
                return view;

            imageView.SetImageBitmap(row);

            return view;
        }
    }
}
