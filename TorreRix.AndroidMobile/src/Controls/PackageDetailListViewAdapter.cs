/*
 * Renders each PackageViewModel as a row showing its details, code, dimension and size-by-unit
 * text. Below these sits a nested list of the package's references, served by
 * PackageReferencesListViewAdapter. Each text field is hidden with Gone when the item is out of
 * range or that field is null. The nested list gets a fresh adapter per row and then has its
 * height set from its children.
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
using TorreRix.Engine.ViewModels.DispatchMobile;
using Java.Lang;
using Debug = System.Diagnostics.Debug;
using MathAndUnitTools = TorreRix.Engine.Tools.MathAndUnitTools;

namespace TorreRix.AndroidMobile.Controls
{
	public class PackageDetailListViewAdapter : BaseAdapter
	{
		private readonly Context context;

		public List<PackageViewModel> PackageItems { get; set; }

		public PackageDetailListViewAdapter(Context context,
			List<PackageViewModel> items)
		{
			PackageItems = items;
			this.context = context;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		/// <summary>
		/// Each field check repeats the null and range test on PackageItems. A position past the
		/// end therefore hides the fields instead of throwing. Every field is handled in both
		/// branches, so a recycled row does not show the previous package's value.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			View view = convertView ??
			             LayoutInflater.From(context).Inflate(Resource.Layout.MissionDetailPackageLong, parent, false);
			
			if (view == null)
			{
				throw new System.InvalidOperationException("MissionDetailPackageLong layout is null");
			}
			// Packages Details
			TextView packagesDetails = view.GetViewById<TextView>(Resource.Id.packages_details);
			if (PackageItems != null && PackageItems.Count > position && PackageItems[position].Details != null)
			{
				packagesDetails.TextSize = (float)MathAndUnitTools.PixelToSp((int)StandardFontSizeEnum.MediumFont);
				packagesDetails.SetTextAndVisibility(PackageItems[position].Details);
			}
			else
			{
				packagesDetails.Visibility = ViewStates.Gone;
			}
			// Package Code
			TextView packagesCode = view.GetViewById<TextView>(Resource.Id.package_code);
			if (PackageItems != null && PackageItems.Count > position && PackageItems[position].Code != null)
			{
				packagesCode.SetTextAndVisibility(PackageItems[position].Code);
				packagesCode.TextSize = (float)MathAndUnitTools.PixelToSp((int)StandardFontSizeEnum.MediumFont);
			}
			else
			{
				packagesCode.Visibility = ViewStates.Gone;
			}
			// Package Dimension
			TextView packageDimension = view.GetViewById<TextView>(Resource.Id.package_dimension);
			if (PackageItems != null && PackageItems.Count > position && PackageItems[position].Dimension != null)
			{
				packageDimension.SetTextAndVisibility(PackageItems[position].Dimension);
				packageDimension.TextSize = (float)MathAndUnitTools.PixelToSp((int)StandardFontSizeEnum.MediumFont);
			}
			else
			{
				packageDimension.Visibility = ViewStates.Gone;
			}
			// Size by Unit
			TextView packageSizeByUnit = view.GetViewById<TextView>(Resource.Id.package_size_by_unit);
			if (PackageItems != null && PackageItems.Count > position && PackageItems[position].SizeByUnit != null)
			{
				packageSizeByUnit.SetTextAndVisibility(PackageItems[position].SizeByUnit);
				packageSizeByUnit.TextSize = (float)MathAndUnitTools.PixelToSp((int)StandardFontSizeEnum.MediumFont);
			}
			else
			{
				packageSizeByUnit.Visibility = ViewStates.Gone;
			}

			// Package References
			ListView packageReferencesList = view.GetViewById<ListView>(Resource.Id.package_references_list);
			// A new PackageReferencesListViewAdapter is built on every GetView call, using the
			// nested list's own Context. The height is set only after the adapter is assigned, so
			// it is based on this package's references. When the range test fails, the nested list
			// is left as it is.
			if (PackageItems != null && PackageItems.Count > position)
			{
				packageReferencesList.RemoveSeparatorBetweenItems();

				PackageReferencesListViewAdapter packageReferencesAdapter = new PackageReferencesListViewAdapter(packageReferencesList.Context, PackageItems[position].PackageReferences);
				packageReferencesList.Adapter = packageReferencesAdapter;
				packageReferencesList.SetHeightBasedOnChildren();
			}
			
			return view;
		}

		public override int Count
		{
			get { return PackageItems.Count; }
		}

		/// <summary>
		/// The package Code is returned as the item, converted to a Java object for the Android
		/// adapter API.
		/// </summary>
		public override Object GetItem(int position)
		{
			return (Object)PackageItems[position].Code;
		}
	}
}
