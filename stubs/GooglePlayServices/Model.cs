// Stand-in of Google Play services maps (Android.Gms.Maps.Model): positions, bounds, markers, polylines and
// tile overlays as the app builds them.
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.Graphics;

namespace Android.Gms.Maps.Model
{
    public class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude)
        {
            Latitude = Math.Max(-90, Math.Min(90, latitude));
            // The longitude is wrapped into [-180, 180).
            Longitude = longitude >= -180 && longitude < 180 ? longitude : ((longitude - 180) % 360 + 360) % 360 - 180;
        }

        public double Latitude { get; }

        public double Longitude { get; }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "lat/lng: ({0},{1})", Latitude, Longitude);
    }

    public class LatLngBounds : Java.Lang.Object
    {
        public LatLngBounds(LatLng southwest, LatLng northeast)
        {
            Southwest = southwest;
            Northeast = northeast;
        }

        internal LatLng Southwest { get; }

        internal LatLng Northeast { get; }

        public LatLng Center => new LatLng((Southwest.Latitude + Northeast.Latitude) / 2, (Southwest.Longitude + Northeast.Longitude) / 2);

        public class Builder : Java.Lang.Object
        {
            private readonly List<LatLng> points = new List<LatLng>();

            public Builder Include(LatLng point)
            {
                points.Add(point);
                return this;
            }

            /// <summary>
            /// The smallest bounds holding every point included; at least one point is needed.
            /// </summary>
            public LatLngBounds Build()
            {
                if (points.Count == 0)
                {
                    throw new Java.Lang.IllegalStateException("no included points");
                }
                double south = 90, north = -90, west = 180, east = -180;
                foreach (var point in points)
                {
                    south = Math.Min(south, point.Latitude);
                    north = Math.Max(north, point.Latitude);
                    west = Math.Min(west, point.Longitude);
                    east = Math.Max(east, point.Longitude);
                }
                return new LatLngBounds(new LatLng(south, west), new LatLng(north, east));
            }
        }
    }

    public class BitmapDescriptor : Java.Lang.Object
    {
        internal BitmapDescriptor(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        internal Bitmap Bitmap { get; }
    }

    public static class BitmapDescriptorFactory
    {
        public static BitmapDescriptor FromBitmap(Bitmap image) => new BitmapDescriptor(image);
    }

    public class MarkerOptions : Java.Lang.Object
    {
        public LatLng Position { get; private set; }

        internal string Title { get; private set; }

        internal string Snippet { get; private set; }

        internal float ZIndex { get; private set; }

        internal BitmapDescriptor Icon { get; private set; }

        public MarkerOptions SetPosition(LatLng position)
        {
            Position = position;
            return this;
        }

        public MarkerOptions SetTitle(string title)
        {
            Title = title;
            return this;
        }

        public MarkerOptions SetSnippet(string snippet)
        {
            Snippet = snippet;
            return this;
        }

        public MarkerOptions InvokeZIndex(float zIndex)
        {
            ZIndex = zIndex;
            return this;
        }

        public MarkerOptions SetIcon(BitmapDescriptor icon)
        {
            Icon = icon;
            return this;
        }
    }

    public class Marker : Java.Lang.Object
    {
        private readonly Action<Marker> showInfoWindow;

        internal Marker(MarkerOptions options, Action<Marker> showInfoWindow)
        {
            Position = options.Position;
            Title = options.Title;
            Snippet = options.Snippet;
            this.showInfoWindow = showInfoWindow;
        }

        public LatLng Position { get; }

        internal string Title { get; }

        internal string Snippet { get; }

        public Java.Lang.Object Tag { get; set; }

        internal bool IsInfoWindowShown { get; set; }

        public void ShowInfoWindow() => showInfoWindow(this);
    }

    public class PolylineOptions : Java.Lang.Object
    {
        internal readonly List<LatLng> Points = new List<LatLng>();

        internal int Color { get; private set; }

        internal float ZIndex { get; private set; }

        public PolylineOptions Add(params LatLng[] points)
        {
            Points.AddRange(points);
            return this;
        }

        public PolylineOptions InvokeColor(int color)
        {
            Color = color;
            return this;
        }

        public PolylineOptions InvokeZIndex(float zIndex)
        {
            ZIndex = zIndex;
            return this;
        }
    }

    public class Polyline : Java.Lang.Object
    {
        internal Polyline(PolylineOptions options)
        {
            Points = new List<LatLng>(options.Points);
        }

        internal IList<LatLng> Points { get; }
    }

    /// <summary>
    /// A map tile: its size in pixels and its image (PNG or JPEG bytes).
    /// </summary>
    public class Tile : Java.Lang.Object
    {
        public Tile(int width, int height, byte[] data)
        {
            Width = width;
            Height = height;
            Data = data;
        }

        internal int Width { get; }

        internal int Height { get; }

        internal byte[] Data { get; }
    }

    public interface ITileProvider
    {
        Tile GetTile(int x, int y, int zoom);
    }

    public class TileOverlayOptions : Java.Lang.Object
    {
        internal ITileProvider TileProvider { get; private set; }

        public TileOverlayOptions InvokeTileProvider(ITileProvider tileProvider)
        {
            TileProvider = tileProvider;
            return this;
        }
    }

    public class TileOverlay : Java.Lang.Object
    {
        internal TileOverlay(TileOverlayOptions options)
        {
            TileProvider = options.TileProvider;
        }

        internal ITileProvider TileProvider { get; }
    }
}
