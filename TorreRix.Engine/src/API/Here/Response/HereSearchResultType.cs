/*
 * Holds one result of a search response: a relevance score, match level and match type strings, a
 * match-quality object, a location and an array of string pairs as extra data. Each property reads
 * and writes its own backing field with no checks, so values, nulls included, are kept exactly as
 * assigned.
 */
using Newtonsoft.Json;
using System.Xml.Serialization;
using TorreRix.Engine.Core.API;
using TorreRix.Engine.Core.Actions;
using TorreRix.Engine.Core.Exceptions;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Services;

namespace TorreRix.Engine.API.Here.Response
{
	internal class HereSearchResultType
	{
		private double _relevance;
		private string _matchLevel;
		private HereLocationMatchQualityType _matchQuality;
		private string _matchType;
		private HereLocationType _location;
		private KeyValuePairOfstringstring[] _additionalData;

		public double Relevance { get => _relevance; set => _relevance = value; }
		public string MatchLevel { get => _matchLevel; set => _matchLevel = value; }
		public HereLocationMatchQualityType MatchQuality { get => _matchQuality; set => _matchQuality = value; }
		public string MatchType { get => _matchType; set => _matchType = value; }
		public HereLocationType Location { get => _location; set => _location = value; }
		public KeyValuePairOfstringstring[] AdditionalData { get => _additionalData; set => _additionalData = value; }
	}
}
