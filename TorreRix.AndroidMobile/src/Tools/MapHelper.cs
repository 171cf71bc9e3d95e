/*
 * Spreads map markers that share one coordinate onto a small circle around it, so that each marker
 * stays visible. The public method collects the markers' positions, and the private helpers
 * compute one point per marker at evenly spaced bearings using the spherical destination-point
 * formula. The new positions are then written back into the markers' options in place.
 */
using System;
using System.Collections.Generic;
using static TorreRix.AndroidMobile.Controls.Map;
using TorreRix.Engine.Core;
using Android.Gms.Maps.Model;

namespace TorreRix.AndroidMobile.Tools
{
    internal class MapHelper
    {
        /// <summary>
        /// Earth radius in meters, used to turn a ground distance into an angular distance.
        /// </summary>
        private const double RadiusOfEarth = 6.3781E+6; // https://fr.wikipedia.org/wiki/Rayon_de_la_Terre
        /// <summary>
        /// Spacing factor: the circle radius is this value times the marker count, divided by two.
        /// </summary>
        private static readonly double DeltaFromOriginalCoordinateForClustering = 0.8;
        /// <summary>
        /// Each marker's options are changed in place, and the same objects are returned in input
        /// order. Point i of the computed list belongs to marker i because both lists are built in
        /// that order.
        /// </summary>
        internal static IEnumerable<CoupleOfMarkerAndIdOt> GetAnnotationByDistributingAnnotationsContestingACoordinate(List<CoupleOfMarkerAndIdOt> annotationsAtSameLocation)
        {
            var distributedAnnotations = new List<CoupleOfMarkerAndIdOt>();

            var contestedCoordinates = new FlowList<LatLng>();
            annotationsAtSameLocation.ForEach(couple =>
            {
                contestedCoordinates.Add(couple.markerOptions.Position);
            });

            var coordinatesByDistributingCoordinates = GetCoordinatesByDistributingCoordinates(contestedCoordinates);

            for (var i = 0; i < annotationsAtSameLocation.Count; i++)
            {
                var distributedCoordinate = coordinatesByDistributingCoordinates[i];

                annotationsAtSameLocation[i].markerOptions.SetPosition(distributedCoordinate);

                distributedAnnotations.Add(annotationsAtSameLocation[i]);
            }

            return distributedAnnotations;
        }

        /// <summary>
        /// Distribute the coordinates around original coordinate to make sure they are not at the same location
        /// Each coordinate is distributed in a circle around the original coordinate
        /// </summary>
        private static List<LatLng> GetCoordinatesByDistributingCoordinates(List<LatLng> coordinates)
        {
            // A single marker keeps its position. An empty list comes back empty, since the loop
            // below never runs.
            if (coordinates.Count == 1)
            {
                return coordinates;
            }

            var distributedCoordinates = new List<LatLng>();

            // Example with 4 markers: radius 0.8 × 4 / 2 = 1.6 meters and bearings 0, π/2, π and
            // 3π/2, so the markers land north, east, south and west of the shared spot.
            var distanceFromContestedLocation = DeltaFromOriginalCoordinateForClustering * coordinates.Count / 2;
            var bearingForEachCoordinate = 2.0 * Math.PI / coordinates.Count;

            for (var i = 0; i < coordinates.Count; i++)
            {
                var bearing = bearingForEachCoordinate * i;
                var distributedCoordinate = CalculateNewCoordinateFromInitialCoordinate(coordinates[i], bearing,
                                                                                        distanceFromContestedLocation);

                distributedCoordinates.Add(distributedCoordinate);
            }

            return distributedCoordinates;
        }

        private static LatLng CalculateNewCoordinateFromInitialCoordinate(LatLng coordinate, double bearing,
            double distanceFromContestedLocation)
        {
            // Great-circle destination from a start point, a bearing measured clockwise from north
            // in radians, and an angular distance. Degrees are converted to radians for the
            // trigonometry and back to degrees for the result.
            var distanceAngularFromDistance = distanceFromContestedLocation / RadiusOfEarth;
            var latitudeRadians = coordinate.Latitude * Math.PI / 180;
            var longitudeRadians = coordinate.Longitude * Math.PI / 180;
            var newLatitudeRadians = Math.Asin(Math.Sin(latitudeRadians) * Math.Cos(distanceAngularFromDistance) +
                                         Math.Cos(latitudeRadians) * Math.Sin(distanceAngularFromDistance) *
                                         Math.Cos(bearing));
            var newLongtitudeRadians = longitudeRadians + Math.Atan2(Math.Sin(bearing) * Math.Sin(distanceAngularFromDistance) * Math.Cos(latitudeRadians),
                                                                     Math.Cos(distanceAngularFromDistance) - Math.Sin(latitudeRadians) * Math.Sin(newLatitudeRadians));

            var newLatitude = newLatitudeRadians * 180 / Math.PI;
            var newLongitude = newLongtitudeRadians * 180 / Math.PI;

            return new LatLng(newLatitude, newLongitude);
        }
    }
}
