/*
 * Extends the shared response with a list of scored candidate addresses and a separate best-match
 * entry. Nothing ties BestMatch to a member of that list, and both start null.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMaps.Response
{
    class MatchAddressResponse : GeographyResponse
    {
        private ScoredAddress bestMatch;
        private List<ScoredAddress> scoredAddresses;

        public ScoredAddress BestMatch
        {
            get { return bestMatch; }
            set { bestMatch = value; }
        }

        public List<ScoredAddress> ScoredAddresses
        {
            get { return scoredAddresses; }
            set { scoredAddresses = value; }
        }
    }
}
