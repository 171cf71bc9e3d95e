/*
 * Holds a pair of doubles, X and Y, which default to 0.
 */
namespace TorreRix.Engine.API.DispatchMaps
{
    class Coordinates
    {
        public double X { get; set; }

        public double Y { get; set; }
    }
}
