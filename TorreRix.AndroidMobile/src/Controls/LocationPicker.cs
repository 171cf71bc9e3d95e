/*
 * Hosts a Google map inside a workflow form and lets the user pick a location by long-pressing it.
 * Attach first resolves the position to centre on, then inflates the layout on the UI thread and
 * adds it to the parent. The map fragment is inserted only once that view reaches a window, and
 * the map later arrives through InitGoogleMap. Each long press drops a marker, records the raw
 * coordinates and reverse-geocodes them on a background task. The result replaces the selection
 * only if no newer press has happened. selectedAddress is shared with those tasks under padlock
 * and is what GetSelectedItem returns.
 */
using System;
using System.Xml.Serialization;
using Android.Gms.Common;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using TorreRix.AndroidMobile.Forms;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Controls.DispatchMobile;
using static TorreRix.Engine.Controls.FlowControl;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels.Mutualized;
using AddressViewModel = TorreRix.Engine.Controls.DispatchMobile.LocationPickerAbstract.ViewModel;
using TorreRix.AndroidMobile.Layout;
using TorreRix.Engine.Core.ExtensionMethods;
using FrameLayout = Android.Widget.FrameLayout;
using LinearLayout = Android.Widget.LinearLayout;

// ReSharper disable CheckNamespace
// ReSharper disable InconsistentNaming
// ReSharper disable UnusedMember.Global
// ReSharper disable virtualmemberCallInConstructor
// ReSharper disable UnusedAutoPropertyAccessor.Global
// ReSharper disable UnusedMember.Local

namespace TorreRix.AndroidMobile.Controls
{
    [XmlRoot("LocationPicker")]
    public class LocationPicker : LocationPickerAbstract, IGoogleMapControl
    {
        /// <summary>
        /// Null after Attach until the first long press, then raw coordinates, then possibly the
        /// geocoded address; written under padlock from background tasks.
        /// </summary>
        private AddressViewModel selectedAddress;
        private LinearLayout control;
        private View view;
        private MapView mapView;
        private TextView selectedAddressTextView;
        private LinearLayout selectedAddressLinearLayout;
        private LinearLayout waitingSelectedAddressLinearLayout;
        /// <summary>
        /// Set on the UI thread during Attach and read by InitGoogleMap; while it is null the
        /// camera is left where the map starts.
        /// </summary>
        private LatLng centerMapLatLng = null;
        private GoogleMap googleMap = null;
        /// <summary>
        /// Each picker gets its own container id, so the fragment transaction targets this
        /// instance's FrameLayout even when several pickers are inflated from the same layout.
        /// </summary>
        private int idMapContainer;
        private readonly object padlock = new object();

        protected override void Dettach(DettachParameters dettachParameters)
        {
            // Both disposals run in one UI-thread call, map view before the layout that contains
            // it; failures are reported through the detach parameters.
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                DisposeControl(ref this.mapView, instance => instance.OnDestroy());
                DisposeControl(ref this.control);
            }).EnsureSuccess(dettachParameters);
        }



        public override IWorkflowResponse Attach(AttachParameters parameters)
        {
            // A parent that is not a DispatchLinearLayout is a usage error and throws instead of
            // returning a failed response.
            var parent = parameters.ParentSystemDependentControl as DispatchLinearLayout;
            if (parent == null)
            {
                throw new InvalidOperationException("parentView is null");
            }

            // Clears any selection left from a previous attach, so GetSelectedItem returns null
            // until the user presses the map again.
            this.selectedAddress = null;
            var getPositionResult = GetAddressCenterOn(parameters);
            // If the centre lookup fails or yields no data, its response is returned as is and
            // nothing is inflated or added to the parent.
            if (!getPositionResult.Succeeded || getPositionResult.Data == null)
            {
                return getPositionResult;
            }

            var result = AndroidContext.Instance.RunOnUiThread(() =>
            {
                // The engine's position values are cast to double because LatLng takes doubles.
                this.centerMapLatLng = new LatLng((double)getPositionResult.Data.Latitude, (double)getPositionResult.Data.Longitude);
                try
                {
                    // Maps must be initialised before map classes are used; a missing Play
                    // Services install is rethrown as InvalidOperationException.
                    MapsInitializer.Initialize(AndroidContext.GetAndroidContentContext());
                }
                catch (GooglePlayServicesNotAvailableException ex)
                {
                    throw new InvalidOperationException("LocationPicker.Attach: Could not initialize google play", ex);
                }

                var layoutInflater = (LayoutInflater)AndroidContext.GetAndroidContentContext().GetSystemService(Android.Content.Context.LayoutInflaterService);

                this.view = layoutInflater.Inflate(Resource.Layout.LocationPicker, null);
                // The map fragment is added only once the view is attached, because the
                // transaction finds its container by id in the activity's view hierarchy.
                this.view.ViewAttachedToWindow += this.ViewViewAttachedToWindow;

                this.control = this.view.GetViewById<LinearLayout>(Resource.Id.Control);
                var mapContainer = view.GetViewById<FrameLayout>(Resource.Id.MapContainer);
                // Post-increment: if the static counter is 5, this container gets id 5 and the
                // next picker gets 6.
                this.idMapContainer = MapFragmentContainer.StaticIdMapContainer++;
                mapContainer.Id = this.idMapContainer;
                this.selectedAddressTextView = view.GetViewById<TextView>(Resource.Id.TextViewMap);
                this.selectedAddressLinearLayout = view.GetViewById<LinearLayout>(Resource.Id.LinearLayoutMap);
                this.waitingSelectedAddressLinearLayout = view.GetViewById<LinearLayout>(Resource.Id.LinearLayoutWaitForSearchResult);
                var waitingSelectedAddressTextView = view.GetViewById<TextView>(Resource.Id.textView);
                waitingSelectedAddressTextView.Text = EmbeddedLocalization.GetTranslation("Dispatch.Messages.Addresses.AddressIsLoadingInProgress", parameters);

                // Must follow the lookup of this.control, since the ControlHeight setter writes
                // that layout's parameters.
                this.SetLayouts(parameters.ParentWorkflowControl);

                parent.AddView(this.control);
            });
            if (!result.Succeeded)
            {
                return result;
            }

            return new WorkflowResponse(true);
        }

        private void ViewViewAttachedToWindow(object sender, View.ViewAttachedToWindowEventArgs e)
        {
            try
            {
                // Normal map type, zoom controls on and compass off at creation; InitGoogleMap
                // later turns the zoom controls off through UiSettings.
                var mapsFragment = Android.Gms.Maps.SupportMapFragment.NewInstance(new GoogleMapOptions().InvokeMapType(GoogleMap.MapTypeNormal)
                    .InvokeZoomControlsEnabled(true)
                    .InvokeCompassEnabled(false));
                
                // The callback is handed this picker; the map is delivered asynchronously, after
                // this handler returns.
                mapsFragment.GetMapAsync(new OnMapReadyCallbackClass(this));

                AndroidContext.Instance.MainActivity.SupportFragmentManager.BeginTransaction();
                var transaction = AndroidContext.Instance.MainActivity.SupportFragmentManager.BeginTransaction();
                transaction.Replace(this.idMapContainer, mapsFragment);
                // CommitAllowingStateLoss lets the commit go through even after the activity has
                // saved its state.
                transaction.CommitAllowingStateLoss();
            }
            catch (Exception ex)
            {
                // Errors are logged rather than thrown because this runs as an event handler; the
                // picker then simply has no map.
                WorkflowEngine.PlatformSpecific.LogError(null, "LocationPicker.ViewViewAttachedToWindow", ex);
            }
        }

        /// <summary>
        /// Keeps the map for the long-press handler, enables the my-location layer and button, and
        /// subscribes to long clicks. It then animates to centerMapLatLng at Zoom when a centre is
        /// known.
        /// </summary>
        public void InitGoogleMap(GoogleMap googleMapParam)
        {
            try
            {
                googleMap = googleMapParam;
                googleMap.UiSettings.MyLocationButtonEnabled = true;
                googleMap.UiSettings.ZoomControlsEnabled = false;
                googleMap.MyLocationEnabled = true;
                googleMap.MapLongClick += GoogleMapOnMapLongClick;

                if (this.centerMapLatLng == null)
                {
                    return;
                }

                var cameraUpdate = CameraUpdateFactory.NewLatLngZoom(this.centerMapLatLng, this.Zoom);
                googleMap.AnimateCamera(cameraUpdate);

            }
            catch (Exception ex)
            {
                WorkflowEngine.PlatformSpecific.LogError(null, "LocationPicker.InitGoogleMap", ex);
            }
        }

        protected override AddressViewModel GetSelectedItem()
        {
            return this.selectedAddress;
        }

        /// <summary>
        /// Replaces every marker with one at the pressed point, then shows the waiting panel while
        /// the address is resolved off the UI thread.
        /// </summary>
        private void GoogleMapOnMapLongClick(object sender, GoogleMap.MapLongClickEventArgs mapLongClickEventArgs)
        {
            LatLng latLng = new LatLng(mapLongClickEventArgs.Point.Latitude, mapLongClickEventArgs.Point.Longitude);
            var options = new MarkerOptions();
            options.SetPosition(latLng);
            googleMap?.Clear();
            googleMap?.AddMarker(options);
            this.selectedAddressTextView.Visibility = ViewStates.Gone;
            this.selectedAddressLinearLayout.Visibility = ViewStates.Visible;
            this.waitingSelectedAddressLinearLayout.Visibility = ViewStates.Visible;

            MiscTools.RunTask(() =>
            {
                lock (this.padlock)
                {
                    // Raw coordinates are stored first, so GetSelectedItem already yields a
                    // position while geocoding is in progress.
                    this.selectedAddress = new AddressViewModel
                    {
                        Latitude = mapLongClickEventArgs.Point.Latitude,
                        Longitude = mapLongClickEventArgs.Point.Longitude
                    };
                }

                // The lookup runs outside the lock, so a slow response does not block other
                // presses from recording their coordinates.
                var reverseGeocodeResponse = GetReverseGeocodedAddress(mapLongClickEventArgs.Point.Latitude, mapLongClickEventArgs.Point.Longitude);

                lock (this.padlock)
                {
                    // Accepts the result only if the stored coordinates still match this press.
                    // Example: press A, then press B; if A's lookup ends after B stored its point,
                    // A's result is not stored.
                    if (mapLongClickEventArgs.Point.Latitude.NearlyEqual(this.selectedAddress?.Latitude ?? 0.0M))
                    {
                        if (mapLongClickEventArgs.Point.Longitude.NearlyEqual(this.selectedAddress?.Longitude ?? 0.0M))
                        {
                            this.selectedAddress = reverseGeocodeResponse.Data;
                        }
                    }
                    AndroidContext.Instance.RunOnUiThread(() =>
                  {
                      this.waitingSelectedAddressLinearLayout.Visibility = ViewStates.Gone;
                      this.selectedAddressTextView.Visibility = ViewStates.Visible;
                      // On success the stored address fields are joined with single spaces;
                      // otherwise a fixed fallback text is shown.
                      this.selectedAddressTextView.Text = reverseGeocodeResponse.Succeeded ? this.selectedAddress.Name + " " + this.selectedAddress.StreetNumber + " " + this.selectedAddress.StreetName + " " + this.selectedAddress.ZipCode + " " + this.selectedAddress.City + " " + this.selectedAddress.Country : "Adresse inconnue";
                  }).EnsureSuccess();
                }
            }, "GoogleMapOnMapLongClick");
        }

        /// <summary>
        /// Inside a magical container, sizing comes from the container; otherwise Hauteur gives the
        /// height, with 300 when the parse yields null.
        /// </summary>
        private void SetLayouts(FlowControl parentControl)
        {
            if (this.IsInsideMagicalContainer)
            {
                AutoFillPanel.SetMagicContainerPropertiesToChildElement(parentControl, this);
            }
            else
            {
                this.ControlHeight = this.Hauteur.ParseNullableInt32() ?? 300;
            }
        }

        [XmlIgnore]
        public override int ControlHeight
        {
            // Reads the laid-out height on the UI thread; returns 0 before Attach or before
            // layout.
            get
            {
                int toReturn = 0;
                AndroidContext.Instance.RunOnUiThread(() =>
            {
                toReturn = this.control?.Height ?? 0;
            }).EnsureSuccess();
                return toReturn;
            }
            set
            {
                AndroidContext.Instance.RunOnUiThread(() =>
            {
                // Existing layout parameters keep their other settings and only change height;
                // without any, new linear parameters with weight 0 are created.
                if (this.control.LayoutParameters != null)
                {
                    this.control.LayoutParameters.Height = value;
                }
                else
                {
                    this.control.LayoutParameters = this.GetLinearLayout(height: value, weight: 0);
                }
            }).EnsureSuccess();
            }
        }

        protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                this.control.Enabled = isEnabled;
            }).EnsureSuccess(workflowContext);
        }

        [XmlIgnore]
        public override object RootControl
        {
            // Null until Attach has inflated the layout.
            get { return this.control; }
        }
    }
}
