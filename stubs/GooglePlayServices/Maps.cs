// Stand-in of Google Play services maps (Android.Gms.Maps): the map fragment and the map the app drives. The map
// view lists its markers (a tap on one is a tap on its info window); a long press on the map presses the camera's
// target; moving the camera asks the tile overlays for the tile under the target, as a map shows its tiles.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Views;
using Android.Widget;
using Fragment = Android.Support.V4.App.Fragment;

namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback
    {
        void OnMapReady(GoogleMap googleMap);
    }

    public static class MapsInitializer
    {
        public static int Initialize(Context context) => Common.ConnectionResult.Success;
    }

    public class GoogleMapOptions : Java.Lang.Object
    {
        internal int MapType = GoogleMap.MapTypeNormal;
        internal bool ZoomControlsEnabled;
        internal bool CompassEnabled = true;

        public GoogleMapOptions InvokeMapType(int mapType)
        {
            MapType = mapType;
            return this;
        }

        public GoogleMapOptions InvokeZoomControlsEnabled(bool enabled)
        {
            ZoomControlsEnabled = enabled;
            return this;
        }

        public GoogleMapOptions InvokeCompassEnabled(bool enabled)
        {
            CompassEnabled = enabled;
            return this;
        }
    }

    public class UiSettings : Java.Lang.Object
    {
        public bool ZoomControlsEnabled { get; set; }

        public bool ZoomGesturesEnabled { get; set; } = true;

        public bool CompassEnabled { get; set; } = true;

        public bool MyLocationButtonEnabled { get; set; } = true;
    }

    public class CameraUpdate : Java.Lang.Object
    {
        internal CameraUpdate(LatLng target, float? zoom, LatLngBounds bounds)
        {
            Target = target;
            Zoom = zoom;
            Bounds = bounds;
        }

        internal LatLng Target { get; }

        internal float? Zoom { get; }

        internal LatLngBounds Bounds { get; }
    }

    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) => new CameraUpdate(latLng, zoom, null);

        public static CameraUpdate NewLatLngBounds(LatLngBounds bounds, int padding) => new CameraUpdate(bounds.Center, null, bounds);
    }

    public class GoogleMap : Java.Lang.Object
    {
        public const int MapTypeNone = 0;
        public const int MapTypeNormal = 1;

        private readonly List<Marker> markers = new List<Marker>();
        private readonly List<Polyline> polylines = new List<Polyline>();
        private readonly List<TileOverlay> tileOverlays = new List<TileOverlay>();
        private readonly LinearLayout view;
        private IOnInfoWindowClickListener infoWindowClickListener;
        private float maxZoom = 21;

        internal GoogleMap(Context context, GoogleMapOptions options)
        {
            MapType = options?.MapType ?? MapTypeNormal;
            UiSettings.ZoomControlsEnabled = options?.ZoomControlsEnabled ?? false;
            UiSettings.CompassEnabled = options?.CompassEnabled ?? true;
            view = new LinearLayout(context) { Orientation = Orientation.Vertical, LongClickable = true };
            view.LongClick += (sender, e) => MapLongClick?.Invoke(this, new MapLongClickEventArgs(CameraTarget));
            Refresh();
        }

        internal View View => view;

        public int MapType { get; set; }

        public UiSettings UiSettings { get; } = new UiSettings();

        public bool MyLocationEnabled { get; set; }

        /// <summary>
        /// Where the camera looks, and its zoom.
        /// </summary>
        internal LatLng CameraTarget { get; private set; } = new LatLng(0, 0);

        internal float CameraZoom { get; private set; } = 2;

        internal IList<Polyline> Polylines => polylines;

        public event EventHandler<MapLongClickEventArgs> MapLongClick;

        public interface IOnInfoWindowClickListener
        {
            void OnInfoWindowClick(Marker marker);
        }

        public class MapLongClickEventArgs : EventArgs
        {
            public MapLongClickEventArgs(LatLng point)
            {
                Point = point;
            }

            public LatLng Point { get; }
        }

        public void SetOnInfoWindowClickListener(IOnInfoWindowClickListener listener) => infoWindowClickListener = listener;

        public void SetMaxZoomPreference(float maxZoomPreference) => maxZoom = maxZoomPreference;

        public Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker(options, ShowInfoWindow);
            markers.Add(marker);
            Refresh();
            return marker;
        }

        public Polyline AddPolyline(PolylineOptions options)
        {
            var polyline = new Polyline(options);
            polylines.Add(polyline);
            return polyline;
        }

        public TileOverlay AddTileOverlay(TileOverlayOptions options)
        {
            var overlay = new TileOverlay(options);
            tileOverlays.Add(overlay);
            LoadTiles();
            return overlay;
        }

        /// <summary>
        /// Removes the markers, polylines and tile overlays.
        /// </summary>
        public void Clear()
        {
            markers.Clear();
            polylines.Clear();
            tileOverlays.Clear();
            Refresh();
        }

        public void MoveCamera(CameraUpdate update)
        {
            CameraTarget = update.Target;
            CameraZoom = Math.Min(maxZoom, update.Zoom ?? ZoomToFit(update.Bounds));
            LoadTiles();
        }

        public void AnimateCamera(CameraUpdate update) => MoveCamera(update);

        private void ShowInfoWindow(Marker marker)
        {
            foreach (var other in markers)
            {
                other.IsInfoWindowShown = other == marker;
            }
            Refresh();
        }

        /// <summary>
        /// One line a marker: its title, and its snippet while its info window is shown.
        /// </summary>
        private void Refresh()
        {
            view.RemoveAllViews();
            foreach (var marker in markers)
            {
                var line = new TextView(view.Context)
                {
                    Text = marker.IsInfoWindowShown && !string.IsNullOrEmpty(marker.Snippet) ? marker.Title + " - " + marker.Snippet : marker.Title ?? marker.Position?.ToString(),
                    Clickable = true
                };
                line.Click += (sender, e) =>
                {
                    if (!marker.IsInfoWindowShown)
                    {
                        ShowInfoWindow(marker);
                        return;
                    }
                    infoWindowClickListener?.OnInfoWindowClick(marker);
                };
                view.AddView(line);
            }
        }

        /// <summary>
        /// The zoom at which the bounds fill a 256 pixel tile.
        /// </summary>
        private static float ZoomToFit(LatLngBounds bounds)
        {
            if (bounds == null)
            {
                return 2;
            }
            var span = Math.Max(bounds.Northeast.Longitude - bounds.Southwest.Longitude, bounds.Northeast.Latitude - bounds.Southwest.Latitude);
            return span <= 0 ? 21 : (float)Math.Max(0, Math.Min(21, Math.Log(360 / span, 2)));
        }

        /// <summary>
        /// Asks each tile overlay for the tile under the camera target (Web Mercator tile numbers).
        /// </summary>
        private void LoadTiles()
        {
            if (tileOverlays.Count == 0)
            {
                return;
            }
            var zoom = (int)CameraZoom;
            var n = 1 << zoom;
            var x = (int)((CameraTarget.Longitude + 180) / 360 * n);
            var latitude = CameraTarget.Latitude * Math.PI / 180;
            var y = (int)((1 - Math.Log(Math.Tan(latitude) + 1 / Math.Cos(latitude)) / Math.PI) / 2 * n);
            x = Math.Max(0, Math.Min(n - 1, x));
            y = Math.Max(0, Math.Min(n - 1, y));
            foreach (var overlay in tileOverlays)
            {
                var provider = overlay.TileProvider;
                Task.Run(() =>
                {
                    try
                    {
                        provider?.GetTile(x, y, zoom);
                    }
                    catch (Exception)
                    {
                        // A tile that cannot be had leaves its square blank.
                    }
                });
            }
        }
    }

    /// <summary>
    /// A map in a view of its own; the app only ends its life: OnDestroy lets go of what it shows.
    /// </summary>
    public class MapView : FrameLayout
    {
        public MapView(Context context)
            : base(context)
        {
        }

        public void OnDestroy() => RemoveAllViews();
    }

    public class SupportMapFragment : Fragment
    {
        private readonly List<IOnMapReadyCallback> callbacks = new List<IOnMapReadyCallback>();
        private GoogleMapOptions options;
        private GoogleMap map;

        public static SupportMapFragment NewInstance(GoogleMapOptions options) => new SupportMapFragment { options = options };

        /// <summary>
        /// The callback gets the map once the fragment's view is made.
        /// </summary>
        public void GetMapAsync(IOnMapReadyCallback callback)
        {
            if (map == null)
            {
                callbacks.Add(callback);
                return;
            }
            var ready = map;
            new Handler(Looper.MainLooper).Post(() => callback.OnMapReady(ready));
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            map = new GoogleMap(inflater.Context, options);
            return map.View;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            var pending = callbacks.ToArray();
            callbacks.Clear();
            foreach (var callback in pending)
            {
                callback.OnMapReady(map);
            }
        }
    }
}
