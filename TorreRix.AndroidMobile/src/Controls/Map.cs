/*
 * Hosts a Google Maps fragment inside an inflated Android layout, puts a marker on it for each
 * point to display, can draw routes between points, and offers an optional previous/next bar that
 * steps the camera from point to point. Attach loads and sorts the points and builds the views.
 * The fragment is only created once the view reaches the window, and the map comes back
 * asynchronously to InitGoogleMap, which sets tiles, markers and the first camera move. The fields
 * Points, Markers, map and mapNavigationViewModel are shared by these steps. RefreshMap replaces
 * the points and redraws, and Dettach tears the views down and unhooks the bar's click handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Android.Gms.Maps;
using Android.Locations;
using Android.Views;
using Android.Widget;
using TorreRix.AndroidMobile.Controls.v2;
using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Providers;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Enums;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels.Map;
using TorreRix.AndroidMobile.Controls;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.Gms.Common;

namespace TorreRix.AndroidMobile.Controls
{
    [XmlRoot("Map", Namespace = "", IsNullable = false)]
	public class Map : MapAbstract, IGoogleMapControl
	{
        #region private const fields
	    /// <summary>
	    /// Packed ARGB colour value passed to InvokeColor for every route polyline.
	    /// </summary>
	    private const int DefaultRouteColor = -869059789;
	    /// <summary>
	    /// Route z-index, far above the marker z-indexes, which never exceed the number of ordered
	    /// points.
	    /// </summary>
	    private const int ZIndexRouteDrawing = 100000;
	    /// <summary>
	    /// Padding in pixels kept around the bounds when the camera fits all points.
	    /// </summary>
	    private const int CameraPadding = 200;
	    /// <summary>
	    /// Zoom level used when the user steps to one point; the same value is also passed as an
	    /// image argument in MarkerOptionsFromMapViewModel.
	    /// </summary>
	    private const int CarmeraZoomWhileNavigating = 15;
	    #endregion

	    #region private fields

	    [XmlIgnore]
	    private LayoutInflater inflater; 
	    /// <summary>
	    /// Set in Attach; later used for the Drareno tile provider and for creating workflow
	    /// contexts.
	    /// </summary>
	    [NonSerialized, XmlIgnore]
	    internal WorkflowEngine engine;
	    [XmlIgnore]
	    private LinearLayout control;
	    [XmlIgnore]
        private View view;
	    [XmlIgnore]
	    private MapView mapView;
	    /// <summary>
	    /// Unique id given to this instance's FrameLayout, so the map fragment transaction targets
	    /// this control's container and not another Map's.
	    /// </summary>
	    [XmlIgnore]
	    private int idMapContainer;
	    /// <summary>
	    /// Computed in InitNavigationBar and used as the size of the prev/next icons.
	    /// </summary>
	    [XmlIgnore]
	    private int iconHeight; 
	    /// <summary>
	    /// Null until InitGoogleMap runs; DrawRoute and RefreshMap test it before drawing.
	    /// </summary>
	    [XmlIgnore]
	    private GoogleMap map;
	    [XmlIgnore]
	    private MapNavigationViewModel mapNavigationViewModel;
	    [XmlIgnore]
	    private ImageView pointNavigationBarPrevImg;
	    [XmlIgnore]
	    private TextView pointNavigationBarDescText;
	    [XmlIgnore]
	    private ImageView pointNavigationBarNextImg; 
	    [XmlIgnore]
	    private RelativeLayout pointNavigationBarPrev;
	    [XmlIgnore]
	    private RelativeLayout pointNavigationBarNext;
	    #endregion

	    #region public properties
	    [XmlIgnore]
	    public override int ControlHeight
	    {
	        // Reads the height inside a UI-thread call and yields 0 while control has not been
	        // created.
	        get
	        {
	            var toReturn = 0;
	            AndroidContext.Instance.RunOnUiThread(() =>
	            {
	                toReturn = control?.Height ?? 0;
	            }).EnsureSuccess();
	            return toReturn;
	        }   
	        // Reuses existing layout parameters when present, otherwise builds new ones through
	        // GetLinearLayout with the requested height.
	        set
	        {
	            AndroidContext.Instance.RunOnUiThread(() =>
                {
                    if(control.LayoutParameters != null)
                        control.LayoutParameters.Height = value;
                    else
                        control.LayoutParameters = this.GetLinearLayout(value);
                }).EnsureSuccess();
	        }
	    }

        [XmlIgnore]
        public override object RootControl
        {
            get
            {
                return control;
            }
        }
        [XmlIgnore]
        public List<MapPointViewModel> Points { get; private set; }
        [XmlIgnore]
	    public List<Marker> Markers { get; private set; }
        #endregion

        /// <summary>
        /// Destroys the map view with OnDestroy before disposing it, then unhooks the click
        /// handlers that InitNavigationBar attached, all on the UI thread.
        /// </summary>
        protected override void Dettach(DettachParameters dettachParameters)
	    {
	        AndroidContext.Instance.RunOnUiThread(() =>
	        {
	            DisposeControl(ref mapView, (instance) =>
	            {
	                instance.OnDestroy();
	            });
	            DisposeControl(ref control);
	            if (pointNavigationBarPrev != null)
	            {
	                pointNavigationBarPrev.Click -= PointNavigationBarPrevClick;
	            }
	            if (pointNavigationBarNext != null)
	            {
	                pointNavigationBarNext.Click -= PointNavigationBarNextClick;
	            }
	        }).EnsureSuccess(dettachParameters);
	    }

        public override IWorkflowResponse Attach(AttachParameters parameters)
        {
            IWorkflowResponse toReturn;
            var parentView = parameters.ParentSystemDependentControl as DispatchLinearLayout;
            // A parent of the wrong type is a hard error, thrown rather than returned as a failed
            // response.
            if (parentView == null)
            {
                throw new InvalidOperationException("parentView is null");
            }

            engine = parameters.Engine;
            var response = GetPositionsToDisplay(parameters);
            if (!response.Succeeded)
            {
                return response;
            }
            // Missing data is only logged; Points then stays null and FillMapMarkersAndRoutes
            // falls back to the device's last known location.
            if (response.Data == null)
            {
                WorkflowEngine.PlatformSpecific.LogDebug(parameters, "Map::Attach : No points to print on map.");
            }
            toReturn = AndroidContext.Instance.RunOnUiThread(() =>
            {
                // Sorting by PointIndex matters later: marker z-indexes, navigation order and the
                // two-point route slice in PointNavigationBarNextClick all rely on this order.
                Points = response.Data?.OrderBy(p=>p.PointIndex).ToList();
                Markers = new List<Marker>();
                try
                {
                    // A missing Google Play Services is rethrown as InvalidOperationException with
                    // the original as inner exception.
                    MapsInitializer.Initialize(AndroidContext.GetAndroidContentContext());
                }
                catch (GooglePlayServicesNotAvailableException ex)
                {
                    throw new InvalidOperationException("Map::Attach : Could not initialize google play", ex);
                }
                this.inflater = (LayoutInflater)(AndroidContext.GetAndroidContentContext().GetSystemService(Android.Content.Context.LayoutInflaterService));
                this.view = inflater.Inflate(Resource.Layout.Map, null); //https://stackoverflow.com/questions/19008736/stop-reloading-of-fragments-more-than-a-certain-number-of-times
                // The map fragment is created in ViewAttachedToWindow, because the fragment
                // transaction looks up its container by id, and that lookup only works once the
                // view is in the window.
                this.view.ViewAttachedToWindow += ViewAttachedToWindow;

                control = this.view.GetViewById<LinearLayout>(Resource.Id.mapView);

                //https://stackoverflow.com/questions/19008736/stop-reloading-of-fragments-more-than-a-certain-number-of-times
                idMapContainer = MapFragmentContainer.StaticIdMapContainer++;
                // Post-increment takes the current static counter value and bumps it, so each Map
                // gets a distinct container id, e.g. 5 for the first instance and 6 for the next.
                this.view.GetViewById<FrameLayout>(Resource.Id.mapContainer).Id = this.idMapContainer;

                // The bar is built only when navigation is requested and there is at least one
                // point; RefreshMap builds it later if points arrive afterwards.
                if (this.AfficherLaNavigation && !response.Data.IsCollectionNullOrEmpty())
                {
                    InitNavigationBar(parameters);
                }
                SetLayouts(parameters.ParentWorkflowControl);

                parentView.AddView(control);
            }, false);
            // On success a fresh success response is returned instead of the UI-thread response.
            if (!toReturn.Succeeded)
                return toReturn;
            return new WorkflowResponse(true);
        }

        /// <summary>
        /// Receives the ready GoogleMap, stores it, enables zoom and compass, hooks info-window
        /// clicks, optionally shows the user's location layer and button, chooses tiles, then
        /// places markers and routes. Any exception is logged, not rethrown.
        /// </summary>
        public void InitGoogleMap(GoogleMap googleMap)
        {
            try
            {
                this.map = googleMap;
                googleMap.UiSettings.ZoomControlsEnabled = true;
                googleMap.UiSettings.ZoomGesturesEnabled = true;
                googleMap.UiSettings.CompassEnabled = true;
                googleMap.SetOnInfoWindowClickListener(new OnMapReadyCallbackClass(this));
                if (this.AfficherPositionChauffeur)
                {
                    googleMap.MyLocationEnabled = true;
                }
                if (this.AfficherBoutonCentrerSurPosition)
                {
                    googleMap.UiSettings.MyLocationButtonEnabled = true;
                }

                // With Drareno maps, tiles are only set up after authentication succeeds; on
                // failure the error is logged, SetMapType is skipped, and the map keeps the normal
                // type set in the fragment options. Markers are filled either way.
                if (FournisseurDeCarto == FournisseurCartoEnum.DrarenoMaps)
                {
                    var response = this.AuthentifyToDrarenoMapsServer();
                    if (!response.Succeeded)
                    {
                        response.LogAsError();
                    }
                    else
                    {
                        SetMapType();
                    }
                }
                else
                {
                    SetMapType();
                }


                FillMapMarkersAndRoutes();
            }
            catch (Exception ex)
            {
                WorkflowEngine.PlatformSpecific.LogError(null, "InitGoogleMap", ex);
            }
        }

        #region private methods
        /// <summary>
        /// Inside a magic container the container sets this control's layout; otherwise the height
        /// comes from FixedHeight.
        /// </summary>
        private void SetLayouts(FlowControl parentControl)
	    {
            // Display map inside a magical container
	        if (this.IsInsideMagicalContainer)
	        {
	            AutoFillPanel.SetMagicContainerPropertiesToChildElement(parentControl, this);
	            return;
	        }
            // A missing or unparsable FixedHeight yields -1, which Android layout params treat as
            // MATCH_PARENT; "300" gives a 300-pixel height.
            this.ControlHeight = this.FixedHeight.ParseNullableInt32()?? -1;
	    }

	    /// <summary>
	    /// For Drareno, MapTypeNone hides the base map so only the custom tile overlay shows, with
	    /// zoom capped at 19.
	    /// </summary>
	    private void SetMapType()
	    {        
	        if (this.FournisseurDeCarto == FournisseurCartoEnum.DrarenoMaps)
	        {
	            map.MapType = GoogleMap.MapTypeNone;
	            var tileProvider = new DrarenoMapsTileProvider(engine);
	            map.AddTileOverlay(new TileOverlayOptions().InvokeTileProvider(tileProvider));     
	            map.SetMaxZoomPreference(19);
	        }
	        else
	        {
	            map.MapType = GoogleMap.MapTypeNormal;
	        }
	    }

	    /// <summary>
	    /// With points, adds markers and collects their positions into the bounds, and optionally
	    /// fetches routes; with none, the bounds hold only the last known device location. The
	    /// camera then animates to fit the bounds.
	    /// </summary>
	    private void FillMapMarkersAndRoutes()
	    {
	        var boundsBuilder = new LatLngBounds.Builder();
	        if ((Points?.Count ?? 0) > 0)
	        {
	            AddPointsViewModelsToTheMap(boundsBuilder);
	            if (this.AfficherLesRoutes)
	            {
	                // Routes are fetched on a background task; DrawRoute moves the actual drawing
	                // back onto the UI thread.
	                MiscTools.RunTask(() => GetRoutesFromDrarenoMaps(Points), "GetRoutesFromDrarenoMaps");
	            }
	        }
	        else
	        {
	            var locationManager = (LocationManager)AndroidContext.GetAndroidContentContext().GetSystemService(Android.Content.Context.LocationService);
	            var location = locationManager.GetLastKnownLocation(locationManager.GetBestProvider(new Criteria(), true));
	            boundsBuilder.Include(new LatLng(location.Latitude, location.Longitude));
	        }
	        MoveCameraTo(boundsBuilder, false);
	    }

	    /// <summary>
	    /// Adds every marker, spread by MapHelper when several share one coordinate, and tags each
	    /// with its IdOt. Each marker is kept in Markers for TryShowMarkerInfosAtCoordinates.
	    /// </summary>
	    private void AddPointsViewModelsToTheMap(LatLngBounds.Builder builder)
	    {
	        var markerOptionsGroupedByCoordinates = this.CreateMarkerOptionsAndGroupByCoordinate();

	        foreach (var annotationsForCoordinate in markerOptionsGroupedByCoordinates)
	        {
	            foreach (var annotation in MapHelper.GetAnnotationByDistributingAnnotationsContestingACoordinate(annotationsForCoordinate.Value))
	            {
	                builder.Include(annotation.markerOptions.Position);
	                var marker = this.map.AddMarker(annotation.markerOptions);
	                marker.Tag = annotation.idOt;
	                this.Markers.Add(marker);
	            }
	        }
	    }

	    /// <summary>
	    /// Pairs a marker's options with the IdOt later stored in the marker's Tag.
	    /// </summary>
	    internal class CoupleOfMarkerAndIdOt
	    {
	        internal int idOt;
	        internal MarkerOptions markerOptions;

	        internal CoupleOfMarkerAndIdOt(int transportId, MarkerOptions markerOptions)
	        {
	            this.idOt = transportId;
	            this.markerOptions = markerOptions;
	        }
	    }

	    private Dictionary<string, List<CoupleOfMarkerAndIdOt>> CreateMarkerOptionsAndGroupByCoordinate()
	    {
	        var coordinatesToMarkers = new Dictionary<string, List<CoupleOfMarkerAndIdOt>>();

	        // One inflated marker view is reused for all points; this works because each iteration
	        // snapshots it into a bitmap before the next one overwrites its text and image.
	        var markerView = inflater.Inflate(Resource.Layout.MapMarker, null);
	        var textView = (TextView)markerView.FindViewById(Resource.Id.textView);
	        var imageView = (ImageView)markerView.FindViewById(Resource.Id.imageView);

	        var nbOrderedPoints = Points.Count(vm => vm.PointIndex != NonOrderedPointIndex);

	        for (var i = 0; i < Points.Count; i++)
	        {
	            var mapMarkerViewModel = new MapMarkerViewModel(Points[i], this);

	            // Ordered points get descending z-indexes, so earlier points draw above later
	            // ones; e.g. three ordered points at i = 0, 1, 2 get 3, 2, 1, and non-ordered
	            // points get 0.
	            var zIndex = mapMarkerViewModel.PointIndex != NonOrderedPointIndex 
                    ? nbOrderedPoints - i 
                    : 0;
	            var markerOptions = MarkerOptionsFromMapViewModel(mapMarkerViewModel, textView, imageView, markerView, zIndex);

	            var position = markerOptions.Position;
	            // The key is the LatLng's string form, so only points whose coordinates format
	            // identically share a group.
	            if (!coordinatesToMarkers.ContainsKey(position.ToString()))
	            {
	                coordinatesToMarkers[markerOptions.Position.ToString()] = new List<CoupleOfMarkerAndIdOt> { new CoupleOfMarkerAndIdOt(Points[i].IdOt, markerOptions)};
	            }
	            else
	            {
	                coordinatesToMarkers[markerOptions.Position.ToString()].Add(new CoupleOfMarkerAndIdOt(Points[i].IdOt, markerOptions));
	            }
	        }
	        return coordinatesToMarkers;
	    }

	    /// <summary>
	    /// Fills the shared marker view with the point's text and a coloured GPS image, then
	    /// renders the view into the marker icon bitmap.
	    /// </summary>
	    private MarkerOptions MarkerOptionsFromMapViewModel(MapMarkerViewModel mapMarkerViewModel, TextView markerIndexTextView, ImageView markerImageView, View markerView, int zIndex)
	    {
	        var markerOptions = new MarkerOptions()
                .SetPosition(new LatLng(mapMarkerViewModel.Latitude, mapMarkerViewModel.Longitude))
                .SetTitle(mapMarkerViewModel.MarkerInfoTitle)
                .SetSnippet(mapMarkerViewModel.MarkerInfoText)
                .InvokeZIndex(zIndex);
	        markerIndexTextView.TextSize = MathAndUnitTools.PixelToSp(8);
	        markerIndexTextView.Text = mapMarkerViewModel.MarkerText;
	        // The constant 15 sits in the same argument slot where RefreshNavigationBar passes
	        // iconHeight.
	        var bitmap = ImageTools.GetImage(EmbeddedMediasEnum.Gps, CarmeraZoomWhileNavigating, true, engine.CreateWorkflowContext(), mapMarkerViewModel.MarkerColor);
	        markerImageView.SetImageBitmap(bitmap);
	        markerOptions.SetIcon(BitmapDescriptorFactory.FromBitmap(CreateDrawableFromView(markerView)));
	        return markerOptions;
	    }

	    /// <summary>
	    /// Gives the view wrap_content params, measures and lays it out against the display size,
	    /// then draws it onto an ARGB_8888 bitmap of its measured size.
	    /// </summary>
	    private Bitmap CreateDrawableFromView(View arg)
	    {
	        arg.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent,
	            ViewGroup.LayoutParams.WrapContent);
	        arg.Measure(AndroidContext.Instance.GetDisplayWidthPixels(), AndroidContext.Instance.GetDisplayHeightPixels());
	        arg.Layout(0, 0, AndroidContext.Instance.GetDisplayWidthPixels(), AndroidContext.Instance.GetDisplayHeightPixels());
	        var returnedBitmap = Bitmap.CreateBitmap(arg.MeasuredWidth, arg.MeasuredHeight, Bitmap.Config.Argb8888);
	        var canvas = new Canvas(returnedBitmap);
	        arg.Draw(canvas);
	        return returnedBitmap;
	    }

	    private void InitNavigationBar(WorkflowContext workflowContext)
	    {
	        this.mapNavigationViewModel = new MapNavigationViewModel(this.Points, this.engine.CreateWorkflowContext());
            var bottomBar = this.view.GetViewById<LinearLayout>(Resource.Id.navigationBar);
	        bottomBar.Visibility = ViewStates.Visible;

	        var buttonHeight = AndroidContext.GetNavigationBarHeight();
	        // Weight 0 keeps the bar at its fixed height instead of sharing leftover space.
	        bottomBar.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, (int)buttonHeight)
	        {
	            Weight = 0
	        };
	        // Half the bar height, scaled relative to 240 dpi and then converted from px to dip;
	        // e.g. a 120-pixel bar at 480 dpi gives 120 × 0.5 / 2 = 30 before conversion.
	        this.iconHeight = (int)MathAndUnitTools.ConvertFromPxToDip((int)(buttonHeight * 0.5 / (AndroidContext.Instance.GetDisplayDensityDpi()/240F)));

	        this.pointNavigationBarPrevImg = this.view.GetViewById<ImageView>(Resource.Id.bottomBarPrevIcon);
	        this.pointNavigationBarNextImg = this.view.GetViewById<ImageView>(Resource.Id.bottomBarNextIcon);
	        this.pointNavigationBarDescText = this.view.GetViewById<TextView>(Resource.Id.bottomBarDescText);
            this.pointNavigationBarDescText.TextSize = MathAndUnitTools.PixelToSp(9);
	        this.pointNavigationBarDescText.SetTextColor(Color.Black);

	        this.pointNavigationBarPrev = this.view.GetViewById<RelativeLayout>(Resource.Id.buttonPrev);
	        this.pointNavigationBarPrev.Click += PointNavigationBarPrevClick;

	        this.pointNavigationBarNext = this.view.GetViewById<RelativeLayout>(Resource.Id.buttonNext);
	        this.pointNavigationBarNext.Click += PointNavigationBarNextClick;

	        this.RefreshNavigationBar(workflowContext);
	    }

	    /// <summary>
	    /// Updates the description and greys out the prev icon at the first position and the next
	    /// icon at the last one.
	    /// </summary>
	    private void RefreshNavigationBar(WorkflowContext workflowContext)
	    {
            if (!AfficherLaNavigation)
                return;
	        if (pointNavigationBarDescText != null)
	        {
	            pointNavigationBarDescText.Text = mapNavigationViewModel.Description;
	        }
	        this.pointNavigationBarPrevImg.SetImageAndVisibility(ImageTools.GetImage(EmbeddedMediasEnum.Prev, this.iconHeight, true, workflowContext, mapNavigationViewModel.IsFirstPosition 
                                                                    ? WorkflowTheme.DefaultInactiveMediaColor 
                                                                    : WorkflowTheme.DefaultNavbarIconColor));
	        this.pointNavigationBarNextImg.SetImageAndVisibility(ImageTools.GetImage(EmbeddedMediasEnum.Next, this.iconHeight, true, workflowContext, mapNavigationViewModel.IsLastPosition 
                                                                    ? WorkflowTheme.DefaultInactiveMediaColor 
                                                                    : WorkflowTheme.DefaultNavbarIconColor));
	    }

	    private void MoveCameraTo(MapPointViewModel point)
	    {
	        var boundsBuilder = new LatLngBounds.Builder();
	        boundsBuilder.Include(new LatLng(point.Latitude, point.Longitude));
	        MoveCameraTo(boundsBuilder, true);
	    }

	    /// <summary>
	    /// A user step jumps without animation to the point at zoom 15 and opens its info window;
	    /// otherwise the camera animates to fit all the bounds with CameraPadding. A builder
	    /// holding one point has that point as its centre.
	    /// </summary>
	    private void MoveCameraTo(LatLngBounds.Builder builder, bool isUserNavigating = false)
	    {
	        var bounds = builder.Build();
	        if (isUserNavigating)
	        {
	            this.map.MoveCamera(CameraUpdateFactory.NewLatLngZoom(bounds.Center, CarmeraZoomWhileNavigating));
	            this.TryShowMarkerInfosAtCoordinates(bounds.Center);
	            return;
	        }
	        var cameraUpdate = CameraUpdateFactory.NewLatLngBounds(builder.Build(), CameraPadding);
	        this.map.AnimateCamera(cameraUpdate);
	    }

	    private void TryShowMarkerInfosAtCoordinates(LatLng coordinates)
	    {
	        // Matching uses the same string form as the grouping; when no marker's position string
	        // equals the coordinate, nothing opens.
	        var marker = Markers.SafeFirstOrDefault(marker1 => marker1.Position.ToString().Equals(coordinates.ToString()));
	        marker?.ShowInfoWindow();
	    }
        #endregion

        #region event handlers
        /// <summary>
        /// Creates a SupportMapFragment with normal map type and zoom controls, asks for the map
        /// asynchronously, and swaps the fragment into this control's container.
        /// </summary>
        private void ViewAttachedToWindow(object sender, View.ViewAttachedToWindowEventArgs e)
	    {
            try
	        {
	            var options = new GoogleMapOptions();
	            options.InvokeMapType(GoogleMap.MapTypeNormal);
	            options.InvokeZoomControlsEnabled(true);
	            options.InvokeCompassEnabled(false);
	            var mapFragment = Android.Gms.Maps.SupportMapFragment.NewInstance(options);

	            mapFragment.GetMapAsync(new OnMapReadyCallbackClass(this));

	            AndroidContext.Instance.MainActivity.SupportFragmentManager.BeginTransaction();
	            var transaction = AndroidContext.Instance.MainActivity.SupportFragmentManager.BeginTransaction();

	            transaction.Replace(this.idMapContainer, mapFragment);
	            // Committing while allowing state loss avoids the exception a plain commit throws
	            // after the activity has saved its state.
	            transaction.CommitAllowingStateLoss();
	        }
	        catch (Exception ex)
	        {
                WorkflowEngine.PlatformSpecific.LogError(null, "Map::ViewAttachedToWindow", ex);
	        }
	    }

	    private void PointNavigationBarPrevClick(object sender, EventArgs e)
	    {
	        try
	        {
	            // At the first point the click does nothing.
	            if (mapNavigationViewModel.IsFirstPosition)
	                return;
	            mapNavigationViewModel.Prev();
	            RefreshNavigationBar(this.CreateWorkflowContext());
	            if (mapNavigationViewModel.CurrentPointViewModel != null)
	            {
	                MoveCameraTo(mapNavigationViewModel.CurrentPointViewModel);
	            }
	        }
	        catch (Exception ex)
	        {
                WorkflowEngine.PlatformSpecific.LogError(null, "Map::PointNavigationBarPrevClick", ex);
	        }
	    }

	    private void PointNavigationBarNextClick(object sender, EventArgs e)
	    {
	        try
	        {
	            if (mapNavigationViewModel.IsLastPosition)
	                return;
	            mapNavigationViewModel.Next();
	            RefreshNavigationBar(this.CreateWorkflowContext());
	            if (mapNavigationViewModel.CurrentPointViewModel != null)
	            {
	                MoveCameraTo(mapNavigationViewModel.CurrentPointViewModel);
	            }

	            // When routes are limited at load, each step to the next point fetches only the
	            // segment leading to it, as long as the position is inside Points.
	            if (this.AfficherLesRoutes && this.LimiterAffichageDesRoutesAuChargement && Points.Count > 0 && mapNavigationViewModel.CurrentPosition < Points.Count)
	            {
	                MiscTools.RunTask(() =>
	                {
	                    try
	                    {
	                        // Two points ending at the current one; e.g. CurrentPosition 3 takes
	                        // Points[2] and Points[3]. CurrentPosition is read when the task runs,
	                        // not when it is queued.
	                        var pointsToDraw = Points.GetRange(mapNavigationViewModel.CurrentPosition - 1, 2);

	                        var response = this.GetRoutesFromDrarenoMaps(pointsToDraw);
	                        if (!response.Succeeded)
	                        {
	                            response.LogAsError();
	                        }
	                    }
	                    catch (Exception ex)
	                    {
	                        LoggingTools.LogError("Error from PointNavigationBarNextClick.", ex);
	                    }
	                }, "GetRoutesFromDrarenoMaps");
	            }
	        }
	        catch (Exception ex)
	        {
                WorkflowEngine.PlatformSpecific.LogError(null, "Map::PointNavigationBarNextClick", ex);
	        }
	    }

	    #endregion

        #region overriden methods
        /// <summary>
        /// An empty or null list is ignored and the previous points stay. Otherwise the points are
        /// re-sorted and handed to the navigation model, the map is cleared and refilled on the UI
        /// thread, and the bar is created if it was skipped in Attach.
        /// </summary>
        protected override void RefreshMap(List<MapPointViewModel> pointsToDisplay)
	    {
	        if (pointsToDisplay.IsCollectionNullOrEmpty())
	            return;
            this.Points = pointsToDisplay.OrderBy(p => p.PointIndex).ToList();

            if (AfficherLaNavigation)
                mapNavigationViewModel?.UpdatePoints(this.Points);

	        AndroidContext.Instance.RunOnUiThread(() =>
	        {
	            if (this.map != null)
	            {
	                // Clear removes all markers, polylines and overlays from the map before
	                // FillMapMarkersAndRoutes adds them again.
	                this.map.Clear(); 
	                this.FillMapMarkersAndRoutes();
	            }
	            if (AfficherLaNavigation && this.mapNavigationViewModel == null && this.view != null)
	            {
	                this.InitNavigationBar(this.CreateWorkflowContext());
	            }
	            this.RefreshNavigationBar(this.CreateWorkflowContext());
	        }, true).EnsureSuccess();
	    }

	    /// <summary>
	    /// Switches the provider to the system one and reapplies the map type, which sets
	    /// MapTypeNormal.
	    /// </summary>
	    protected override void RollbackToDefaultCartography(WorkflowContext workflowContext)
	    {
	        this.FournisseurDeCarto = FournisseurCartoEnum.Systeme;
	        this.SetMapType();
	    }

	    /// <summary>
	    /// Coordinates arrive as X = longitude and Y = latitude. The polyline is built on the
	    /// calling thread and added on the UI thread, and nothing is drawn until the map is ready.
	    /// </summary>
	    protected override void DrawRoute(List<CoordinatesViewModel> pointsArray)
	    {
	        if (map == null)
	            return;
	        var polylineOptions = new PolylineOptions();
            polylineOptions.InvokeColor(DefaultRouteColor);
            polylineOptions.InvokeZIndex(ZIndexRouteDrawing);
	        foreach (var p in pointsArray)
	        {
	            polylineOptions.Add(new LatLng(p.Y, p.X));
	        }
	        AndroidContext.Instance.RunOnUiThread(() =>
	        {
	            map.AddPolyline(polylineOptions);
	        }).EnsureSuccess();
	    }

        /// <summary>
        /// Enables or disables the container on the UI thread.
        /// </summary>
        protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
	    {
	        AndroidContext.Instance.RunOnUiThread(() =>
	        {
	            control.Enabled = isEnabled;
	        }).EnsureSuccess(workflowContext);
	    }

	    #endregion
    }
}
