/*
 * Plain settable data for one city, with no logic of its own.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public class City
    {
        public int CityId { get; set; }
        public string Label { get; set; }
        public string ZipCode { get; set; }
        public string Country { get; set; }
        public string Sector { get; set; }
        public int NbResult { get; set; }
        /// <summary>
        /// Nullable, so a city may come without coordinates.
        /// </summary>
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
    }
}
