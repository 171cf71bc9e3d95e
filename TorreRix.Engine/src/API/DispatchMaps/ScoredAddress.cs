/*
 * Extends Address with a single AddressScore property and adds no other members.
 */
namespace TorreRix.Engine.API.DispatchMaps
{
    class ScoredAddress : Address
    {
        private AddressScore score;

        public AddressScore Score
        {
            get { return score; }
            set { score = value; }
        }
    }
}
