/*
 * Fills the rows of a ListView from a list of AddressSynthesisViewModel items, one row per item,
 * using the AddressSynthesisDetails layout. GetView reuses the recycled row or inflates a new one,
 * then runs six setters. Each setter shows one field or section at size 9 converted through
 * PixelToSp, or hides it when its text is empty. The two anomaly sections also pass their string
 * list to a nested red StringListViewAdapter and resize the inner ListView. If building a row
 * fails, the recycled view is returned instead, and exceptions other than argument and disposal
 * errors are logged first.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Core;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels.DispatchMobile;
using Java.Lang;
using System;
using System.Collections.Generic;
using Exception = System.Exception;

namespace TorreRix.AndroidMobile.Adapters
{
	internal class AddressSynthesisListViewAdapter : BaseAdapter
	{

	 /// <summary>
	 /// Set only by the (Context, items) constructor; GetView inflates new rows from it.
	 /// </summary>
	 private readonly Context context;
		public AddressSynthesisListViewAdapter()
		{
		}

		/// <summary>
		/// Constructor used by the Xamarin runtime to wrap an existing Java-side instance from its
		/// JNI handle.
		/// </summary>
		public AddressSynthesisListViewAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		/// <summary>
		/// Backing rows; Count and GetItem index it directly, and GetView returns the row unfilled
		/// when it is null.
		/// </summary>
		public List<AddressSynthesisViewModel> AddressViewModel { get; set; }

		public AddressSynthesisListViewAdapter(Context context, List<AddressSynthesisViewModel> items)
		{
			this.AddressViewModel = items;
			this.context = context;
		}


		/// <summary>
		/// The id is the position itself, so an item's id changes when items are inserted or
		/// removed before it.
		/// </summary>
		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{

			try
			{

				// Reuses the row ListView recycled; inflating with attachToRoot false applies the
				// parent's layout params but leaves adding the row to ListView.
				var view = convertView ?? LayoutInflater.From(context).Inflate(Resource.Layout.AddressSynthesisDetails, parent, false);

				if (view == null)
				{
					throw new InvalidOperationException("AddressSynthesisDetails layout is null");
				}

				// With no list, the freshly inflated or recycled row is returned without any field
				// being filled.
				if (AddressViewModel == null)
				{
					return view;
				}

				// Each setter touches only its own views, so the calls do not depend on one
				// another's order.
				SetAddressDetail(position, view);

				SetCityValue(position, view);

				SetPickUpPackage(position, view);

				SetDeliveredPackage(position, view);

				SetAnomalyPackage(position, view);

				SetAnomalyAddresses(position, view);

				return view;
			}
			catch (ArgumentException)
			{
				// Returns the recycled view unchanged, which is null when ListView had none to
				// offer.
				return convertView;
			}
			catch (ObjectDisposedException)
			{
				return convertView;
			}
			catch (Exception ex)
			{
				// The exception is wrapped with SendLogForced set so the log is sent; the recycled
				// view is then returned.
				var response = new WorkflowResponse(ex)
				{
					SendLogForced = FlowBoolean.True
				};

				response.LogAsError(null);

				return convertView;
			}
		}

		/// <summary>
		/// The header and the list view are hidden when there is no header text.
		/// </summary>
		private void SetAnomalyAddresses(int position, View view)
		{
			// Looked up before the check because both branches need the header.
			var tvAddressAnomaliesHeader = view.GetViewById<TextView>(Resource.Id.tvAddressAnomaliesHeader);
			if (!string.IsNullOrEmpty(AddressViewModel[position].AddressAnomaliesHeader))
			{
				tvAddressAnomaliesHeader.SetTextAndVisibility(AddressViewModel[position].AddressAnomaliesHeader);
				tvAddressAnomaliesHeader.TextSize = ((FlowNumeric)9).PixelToSp();

				var listNfeAnomalies = view.GetViewById<ListView>(Resource.Id.listViewAddressAnomalies);
				// when done, apply the adapter to the list view

				if (listNfeAnomalies != null)
				{
					listNfeAnomalies.Visibility = ViewStates.Visible;
					// The inner adapter shows this item's address anomaly strings in red.
					var nfeAnomaliesAdapter = new StringListViewAdapter(view.Context, AddressViewModel[position].AddressAnomalies, Android.Graphics.Color.Red);
					listNfeAnomalies.Adapter = nfeAnomaliesAdapter;

					// Must run after the adapter is set, because the height comes from the inner
					// list's children.
					listNfeAnomalies.SetHeightBasedOnChildren();
				}
			}
			else
			{
				// Hiding both the header and the inner list keeps a recycled row from showing
				// another item's anomalies.
				tvAddressAnomaliesHeader.Visibility = ViewStates.Gone;
				var listNfeAnomalies = view.GetViewById<ListView>(Resource.Id.listViewAddressAnomalies);
				if (listNfeAnomalies != null)
				{
					listNfeAnomalies.Visibility = ViewStates.Gone;
				}
			}
		}

		private void SetAnomalyPackage(int position, View view)
		{
			var tvPackageAnomaliesHeader = view.GetViewById<TextView>(Resource.Id.tvPackageAnomaliesHeader);
			if (!string.IsNullOrEmpty(AddressViewModel[position].PackageAnomaliesHeader))
			{
				tvPackageAnomaliesHeader.SetTextAndVisibility(AddressViewModel[position].PackageAnomaliesHeader);
				tvPackageAnomaliesHeader.TextSize = ((FlowNumeric)9).PixelToSp();

				var listNfeAnomalies = view.GetViewById<ListView>(Resource.Id.listViewPackageAnomalies);
				// when done, apply the adapter to the list view
				
				if (listNfeAnomalies != null)
				{
					listNfeAnomalies.Visibility = ViewStates.Visible;
					var nfeAnomaliesAdapter = new StringListViewAdapter(view.Context, AddressViewModel[position].PackageAnomalies, Android.Graphics.Color.Red);
					listNfeAnomalies.Adapter = nfeAnomaliesAdapter;

					listNfeAnomalies.SetHeightBasedOnChildren();
				}
			}
			else
			{
				tvPackageAnomaliesHeader.Visibility = ViewStates.Gone;
				var listNfeAnomalies = view.GetViewById<ListView>(Resource.Id.listViewPackageAnomalies);
				if (listNfeAnomalies != null)
				{
					listNfeAnomalies.Visibility = ViewStates.Gone;
				}
			}
		}

		private void SetDeliveredPackage(int position, View view)
		{
			var tvDeliveredPackage = view.GetViewById<TextView>(Resource.Id.tvDeliveredPackage);
			// The Count check hides the field for an out-of-range position, e.g. Count 3 and
			// position 3 gives Gone.
			if ((AddressViewModel.Count > position) && (!string.IsNullOrEmpty(AddressViewModel[position].DeliveredPackages)))
			{
				tvDeliveredPackage.SetTextAndVisibility(AddressViewModel[position].DeliveredPackages);
				tvDeliveredPackage.TextSize = ((FlowNumeric)9).PixelToSp();
			}
			else
			{
				tvDeliveredPackage.Visibility = ViewStates.Gone;
			}
		}

		private void SetPickUpPackage(int position, View view)
		{
			var tvPickupPackage = view.GetViewById<TextView>(Resource.Id.tvPickupPackage);
			if ((AddressViewModel.Count > position) && (!string.IsNullOrEmpty(AddressViewModel[position].PickupPackages)))
			{
				tvPickupPackage.SetTextAndVisibility(AddressViewModel[position].PickupPackages);
				tvPickupPackage.TextSize = ((FlowNumeric)9).PixelToSp();
			}
			else
			{
				tvPickupPackage.Visibility = ViewStates.Gone;
			}
		}

		private void SetCityValue(int position, View view)
		{
			var tvAddressCity = view.GetViewById<TextView>(Resource.Id.tvAddressCity);
			if ((AddressViewModel.Count > position) && (!string.IsNullOrEmpty(AddressViewModel[position].AddressCity)))
			{
				tvAddressCity.SetTextAndVisibility(AddressViewModel[position].AddressCity);
				tvAddressCity.TextSize = ((FlowNumeric)9).PixelToSp();
			}
			else
			{
				tvAddressCity.Visibility = ViewStates.Gone;
			}
		}

		private void SetAddressDetail(int position, View view)
		{
			var tvAddressName = view.GetViewById<TextView>(Resource.Id.tvAddressName);
			if ((AddressViewModel.Count > position) && (!string.IsNullOrEmpty(AddressViewModel[position].AddressName)))
			{
				tvAddressName.SetTextAndVisibility(AddressViewModel[position].AddressName);
				tvAddressName.TextSize = ((FlowNumeric)9).PixelToSp();
			}
			else
			{
				tvAddressName.Visibility = ViewStates.Gone;
			}
		}

		/// <summary>
		/// This method returns the number of address items shown in the list.
		/// </summary>
		public override int Count => AddressViewModel.Count;
		public override Java.Lang.Object GetItem(int position)
		{
			// The item is the city string, converted implicitly to a Java object; null is returned
			// when the city is null.
			return AddressViewModel[position].AddressCity;
		}
	}
}
