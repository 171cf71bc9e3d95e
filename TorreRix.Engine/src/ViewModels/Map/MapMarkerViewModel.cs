/*
 * Turns a map point into a marker that carries its label text, info-bubble title and body, and an
 * optional colour. The point's fields are copied through the base copy constructor first, and the
 * marker fields are then derived from them. The map settings decide whether the colour follows the
 * pickup/delivery distinction.
 */
using System;
using System.Globalization;

using TorreRix.Engine.Controls;

namespace TorreRix.Engine.ViewModels.Map
{
    public class MapMarkerViewModel : MapPointViewModel
    {
        public MapMarkerViewModel(MapPointViewModel pointViewModel, MapAbstract mapSettings)
            : base(pointViewModel)
        {
            if (mapSettings == null)
            {
                throw new ArgumentNullException(nameof(mapSettings));
            }

            if (pointViewModel == null)
            {
                throw new ArgumentNullException(nameof(pointViewModel));
            }

            // Ordered points show their index as invariant-culture text, so index 3 shows "3";
            // points marked with NonOrderedPointIndex get no text.
            this.MarkerText = this.PointIndex == MapAbstract.NonOrderedPointIndex ? null : this.PointIndex.ToString(CultureInfo.InvariantCulture);
            this.MarkerInfoTitle = this.Name;
            this.MarkerInfoText = this.FullAddress;

            // The colour depends on the pickup flag only when the settings turn this option on;
            // otherwise it stays null.
            if (mapSettings.UtiliserLesCouleursEnlevementLivraison)
            {
                this.MarkerColor = pointViewModel.IsPickupPoint ? mapSettings.PickupPointColorArgb : mapSettings.DeliveryPointColorArgb;
            }
            else
            {
                this.MarkerColor = null;
            }
        }

        public string MarkerText { get; set; }

        public string MarkerInfoTitle { get; set; }

        public string MarkerInfoText { get; set; }

        public int? MarkerColor { get; set; }
    }
}
