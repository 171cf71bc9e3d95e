/*
 * Binds a list of strings to Android list rows, one text view per row, with the font size and text
 * color fixed when the adapter is built. The two-argument constructor defaults to the medium font
 * and black text. The four-argument constructor chains to it and then overrides both.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using MathAndUnitTools = TorreRix.Engine.Tools.MathAndUnitTools;

namespace TorreRix.AndroidMobile.Controls {
	public class BaseListViewAdapter : BaseAdapter<string> {

		private readonly Context context;
		private readonly StandardFontSizeEnum itemFontSize;
		private readonly Color itemColor;

		public List<string> MItems { get; set; }

		public BaseListViewAdapter(Context context,
			List<string> items) {
			MItems = items;
			this.context = context;
			this.itemFontSize = StandardFontSizeEnum.MediumFont;
			this.itemColor = Color.Black;
		}

		public BaseListViewAdapter(Context context,
			List<string> items,
			StandardFontSizeEnum itemFontSize,
			Color itemColor)
			: this(context, items) {
			this.itemColor = itemColor;
			this.itemFontSize = itemFontSize;
		}

		public override long GetItemId(int position) {
			return position;
		}

		/// <summary>
		/// A recycled convertView is reused, so the layout is inflated only when none is passed in.
		/// Every row is restyled on each call, so a reused row never keeps another item's look. The
		/// font enum's integer value is taken as a pixel size and converted to sp.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent) {
			View view = convertView ??
			            LayoutInflater.From(context).Inflate(Resource.Layout.simple_list_element, parent, false);
			
			var itemValue = view.GetViewById<TextView>(Resource.Id.list_element_text);
			itemValue.SetTextAndVisibility(MItems[position]);
			itemValue.SetTextColor(this.itemColor);
			itemValue.TextSize = (float)MathAndUnitTools.PixelToSp((int)this.itemFontSize);
			return view;
		}

		public override int Count {
			get { return MItems.Count; }
		}

		public override string this[int position] {
			get { return MItems[position]; }
		}
	}
}
