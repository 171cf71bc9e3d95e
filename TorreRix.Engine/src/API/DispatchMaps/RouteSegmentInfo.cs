/*
 * Describes one route segment with three nullable values: a route point index plus car and truck
 * toll flags. Null means no value was set, rather than false or zero.
 */
using System;

namespace TorreRix.Engine.API.DispatchMaps
{
    class RouteSegmentInfo
    {
        private Nullable<int> routePointIndex;
        private Nullable<bool> tollCar;
        private Nullable<bool> tollTruck;

        public Nullable<int> RoutePointIndex
        {
            get { return routePointIndex; }
            set { routePointIndex = value; }
        }

        public Nullable<bool> TollCar
        {
            get { return tollCar; }
            set { tollCar = value; }
        }

        public Nullable<bool> TollTruck
        {
            get { return tollTruck; }
            set { tollTruck = value; }
        }
    }
}
