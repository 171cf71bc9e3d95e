/*
 * Binds ListItemViewModel items to list rows built from ComboBoxLayout, each showing the item's
 * display name. Row text size comes from the constructor's pixel size converted to sp. The
 * selected row is marked by a gradient background on KitKat and later, or by bold text on older
 * versions.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels;
using PresenterBaseClass = TorreRix.AndroidMobile.Tools.PresenterBaseClass;


namespace TorreRix.AndroidMobile.Tools
{
	public class ComboBoxAdapter : ListAdapterBaseClass<ListItemViewModel, PresenterBaseClass>
	{
		#region Fields

		/// <summary>
		/// Set only by the list view constructor, from its pixel textSize argument through
		/// PixelToSp.
		/// </summary>
		private readonly int fontSizeSp;

		#endregion


		#region Constructors

		public ComboBoxAdapter()
		{
		}

		public ComboBoxAdapter(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public ComboBoxAdapter(ListView listView, IList<ListItemViewModel> items, int textSize, WorkflowEngine engine) : base(listView, items, engine)
		{
			fontSizeSp = (int)MathAndUnitTools.PixelToSp(textSize);
		}

		#endregion


		#region Methods

		/// <summary>
		/// Replaces only the engine held by the base adapter; the items stay as they are.
		/// </summary>
		internal void RebindDataSource(WorkflowEngine engine)
		{
			Engine = engine;
		}

		protected override PresenterBaseClass CreateEmptyView(Context context, ListItemViewModel unused, ViewGroup parent)
		{
			PresenterBaseClass layout = new PresenterBaseClass(context, parent, Resource.Layout.ComboBoxLayout);
			layout.GetControl<TextView>(Resource.Id.editTextValue).TextSize = fontSizeSp;
			return layout;
		}

		protected override void FillView(PresenterBaseClass view, ListItemViewModel item, bool isSelected)
		{
			var tvName = view.GetControl<TextView>(Resource.Id.editTextValue);
			tvName.Text = item.DisplayName;

			// Selected rows get a blue gradient and other rows white to light gray, top to bottom.
			// This branch returns before the typeface is set.
			if (Build.VERSION.SdkInt >= BuildVersionCodes.Kitkat)
			{
				view.Background = new GradientDrawable(
				GradientDrawable.Orientation.TopBottom,
				new[] { isSelected ? Color.DodgerBlue.ToArgb() : Color.White.ToArgb(), isSelected ? Color.LightSkyBlue.ToArgb() : Color.LightGray.ToArgb() });

				return;
			}

			tvName.SetTypeface(null, isSelected ? TypefaceStyle.Bold : TypefaceStyle.Normal);
		}

		#endregion
	}
}
