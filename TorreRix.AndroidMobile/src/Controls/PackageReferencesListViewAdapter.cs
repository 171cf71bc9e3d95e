/*
 * Feeds the nested reference list inside each package row. Each PackageReferenceViewModel gets one
 * text row showing its Reference. The text is hidden when the list, the position or the Reference
 * is missing.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.ViewModels.DispatchMobileWeb;
using Java.Lang;
using Debug = System.Diagnostics.Debug;
using MathAndUnitTools = TorreRix.Engine.Tools.MathAndUnitTools;

namespace TorreRix.AndroidMobile.Controls {
	public class PackageReferencesListViewAdapter : BaseAdapter {

		private readonly Context context;

		public List<PackageReferenceViewModel> PackageReferenceItems { get; set; }

		public PackageReferencesListViewAdapter(Context context,
			List<PackageReferenceViewModel> items) {
			PackageReferenceItems = items;
			this.context = context;
		}

		public override long GetItemId(int position) {
			return position;
		}

		/// <summary>
		/// The font size is applied before the null check, so shown and hidden rows are styled
		/// alike. Both paths return the same view. A reference with no text still takes a slot in
		/// the list, only with its text set to Gone.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent) {
			View view = convertView ??
			             LayoutInflater.From(context).Inflate(Resource.Layout.package_reference, parent, false);
			
			if (view == null)
			{
				throw new System.InvalidOperationException("PackageReference layout is null");
			}
			
			var packageReference = view.GetViewById<TextView>(Resource.Id.package_reference);
			packageReference.TextSize = (float)MathAndUnitTools.PixelToSp((int)StandardFontSizeEnum.MediumFont);
			if (PackageReferenceItems != null && PackageReferenceItems.Count > position && PackageReferenceItems[position].Reference != null)
			{
				packageReference.SetTextAndVisibility(PackageReferenceItems[position].Reference);
				return view;
			}
			packageReference.Visibility = ViewStates.Gone;
			
			return view;
		}

		public override int Count {
			get { return PackageReferenceItems.Count; }
		}

		/// <summary>
		/// The Reference string is returned as the item, converted to a Java object.
		/// </summary>
		public override Object GetItem(int position) {
			return (Object)PackageReferenceItems[position].Reference;
		}
	}
}
