/*
 * Describes one toll entry: provider and section names, distance, price, an eco-tax flag, and
 * entry and exit stations held as nested TollSectionInfo objects. All members are plain properties
 * with no validation. Both station fields stay null until assigned, so readers must check them
 * before reading an index or name.
 */
namespace TorreRix.Engine.API.DispatchMaps
{
    class TollInfo
    {
        /// <summary>
        /// Pairs a route point index with a station name. The index is a plain int that defaults to
        /// 0, unlike the nullable index in RouteSegmentInfo, so an unset value cannot be told apart
        /// from index 0.
        /// </summary>
        internal class TollSectionInfo
        {
            private int routePointIndex;
            private string tollStationName;

            public int RoutePointIndex
            {
                get { return routePointIndex; }
                set { routePointIndex = value; }
            }

            public string TollStationName
            {
                get { return tollStationName; }
                set { tollStationName = value; }
            }
        }

        private bool ecoTaxe;
        private double tollDistance;
        private double tollPrice;
        private string tollProviderName;
        private string tollSectionName;
        private TollSectionInfo tollStationFrom;
        private TollSectionInfo tollStationTo;

        public bool EcoTaxe
        {
            get { return ecoTaxe; }
            set { ecoTaxe = value; }
        }

        public double TollDistance
        {
            get { return tollDistance; }
            set { tollDistance = value; }
        }

        public double TollPrice
        {
            get { return tollPrice; }
            set { tollPrice = value; }
        }

        public string TollProviderName
        {
            get { return tollProviderName; }
            set { tollProviderName = value; }
        }

        public string TollSectionName
        {
            get { return tollSectionName; }
            set { tollSectionName = value; }
        }

        public TollSectionInfo TollStationFrom
        {
            get { return tollStationFrom; }
            set { tollStationFrom = value; }
        }

        public TollSectionInfo TollStationTo
        {
            get { return tollStationTo; }
            set { tollStationTo = value; }
        }
    }
}
