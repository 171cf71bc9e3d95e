// Stand-in of the map server (DrarenoMaps) and of the geolocation server's device calls (not the product's servers).
//   POST /DrarenoMaps/{route}: Authentify, MatchAddress, ReverseGeocode, ItineraryDetailedInformations (the engine's
//     DispatchMaps DTO names); answers are GeographyResponse (Status 200 = OK, 420 = no equivalence, Errors).
//   POST /DispatchGeoloc/.../dispatchlegacygeolocation/geodevice/{isregistred|register|replace}: the devices of a licence.
// The addresses it knows are the seed's transport points (one per AddressId); itineraries run in straight lines
// between the points, at an average town speed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace DispatchServer
{
    internal sealed class DispatchGeoApi
    {
        private const string DeviceRoute = "dispatchlegacygeolocation/geodevice/";
        private const double EarthRadiusInMeters = 6371000;
        private const double TownSpeedInMetersBySecond = 30 / 3.6;
        private const double NearestAddressMaxMeters = 500;

        private readonly DispatchData data;
        private readonly List<(int Id, string ConstructorId, string License, string Label)> devices = new List<(int, string, string, string)>();

        internal DispatchGeoApi(DispatchData data)
        {
            this.data = data;
        }

        /// <summary>
        /// Answers one map server call; null for a route it does not serve.
        /// </summary>
        internal string Handle(string route, string body)
        {
            var request = DispatchData.Read(body);
            JObject answer;
            lock (data.Lock)
            {
                switch (route.ToLowerInvariant())
                {
                    case "authentify":
                        answer = new JObject { ["Status"] = 200, ["Token"] = Guid.NewGuid().ToString("N") };
                        break;
                    case "matchaddress":
                        answer = MatchAddress(request);
                        break;
                    case "reversegeocode":
                        answer = ReverseGeocode(request);
                        break;
                    case "itinerarydetailedinformations":
                        answer = Itinerary(request);
                        break;
                    default:
                        return null;
                }
            }
            return DispatchData.Write(answer);
        }

        private static JObject Refusal(int status, string message) => new JObject { ["Status"] = status, ["Errors"] = new JArray(message) };

        /// <summary>
        /// The seed's transport points, one per address id, as map server addresses.
        /// </summary>
        private List<JObject> KnownAddresses()
        {
            return data.Transports
                .SelectMany(t => new[] { t.Mission["PickedUpPoint"] as JObject, t.Mission["DeliveryPoint"] as JObject })
                .Where(p => p != null && p["Latitude"] != null && p["Longitude"] != null)
                .GroupBy(p => (string)p["AddressId"] ?? (string)p["Name"])
                .Select(g => g.First())
                .Select(p => new JObject
                {
                    ["StreetNumber"] = p["StreetNumber"],
                    ["Street"] = p["Street"],
                    ["PostalCode"] = p["PostalCode"],
                    ["City"] = p["City"],
                    ["Country"] = p["Country"],
                    ["ExternalId"] = (string)p["AddressId"],
                    ["GeocodingLevel"] = 1,
                    ["Coordinates"] = new JObject { ["X"] = p["Longitude"], ["Y"] = p["Latitude"] },
                })
                .ToList();
        }

        private static string[] Words(string text) =>
            Regex.Split((text ?? string.Empty).ToLowerInvariant(), @"[^\p{L}\p{Nd}]+").Where(w => w.Length > 0).ToArray();

        private static bool SameCountry(string country, string iso3)
        {
            if (string.IsNullOrWhiteSpace(iso3))
                return true;
            try
            {
                return string.Equals(new RegionInfo(country).ThreeLetterISORegionName, iso3, StringComparison.OrdinalIgnoreCase);
            }
            catch (ArgumentException)
            {
                return string.Equals(country, iso3, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// The known addresses of which each word of the typed text starts a word (number, street, postal
        /// code, city, country), in the country asked for; the most words matched whole first, at most maxResults.
        /// </summary>
        private JObject MatchAddress(JObject request)
        {
            var source = request["sourceAddress"] as JObject ?? new JObject();
            var typed = Words(string.Join(" ", new[] { "StreetNumber", "Street", "PostalCode", "City" }.Select(k => (string)source[k])));
            var max = Math.Max(1, (int?)request["maxResults"] ?? 1);
            var found = new List<(JObject Address, int Whole)>();
            if (typed.Length > 0)
            {
                foreach (var address in KnownAddresses().Where(a => SameCountry((string)a["Country"], (string)source["Country"])))
                {
                    var words = Words(string.Join(" ", (string)address["StreetNumber"], (string)address["Street"], (string)address["PostalCode"], (string)address["City"], (string)address["Country"]));
                    if (typed.All(t => words.Any(w => w.StartsWith(t, StringComparison.Ordinal))))
                        found.Add((address, typed.Count(t => words.Contains(t))));
                }
            }
            var scored = new JArray(found.OrderByDescending(f => f.Whole).Take(max).Select(f =>
            {
                var exact = f.Whole == typed.Length;
                f.Address["Score"] = new JObject { ["ScoreDetailLevel"] = 10, ["StreetClassification"] = exact ? 7 : 6, ["TownClassification"] = exact ? 7 : 6 };
                return f.Address;
            }));
            return new JObject { ["Status"] = 200, ["BestMatch"] = scored.FirstOrDefault(), ["ScoredAddresses"] = scored };
        }

        private static double Meters(double latitude1, double longitude1, double latitude2, double longitude2)
        {
            double rad(double degrees) => degrees * Math.PI / 180;
            var a = Math.Pow(Math.Sin(rad(latitude2 - latitude1) / 2), 2)
                + Math.Cos(rad(latitude1)) * Math.Cos(rad(latitude2)) * Math.Pow(Math.Sin(rad(longitude2 - longitude1) / 2), 2);
            return 2 * EarthRadiusInMeters * Math.Asin(Math.Sqrt(a));
        }

        /// <summary>
        /// The known address nearest the point (X longitude, Y latitude), when one lies close enough.
        /// </summary>
        private JObject ReverseGeocode(JObject request)
        {
            var point = request["Point"] as JObject;
            if (point == null)
                return Refusal(400, "No point.");
            double x = (double)point["X"], y = (double)point["Y"];
            var nearest = KnownAddresses()
                .Select(a => (Address: a, Meters: Meters(y, x, (double)a["Coordinates"]["Y"], (double)a["Coordinates"]["X"])))
                .OrderBy(a => a.Meters)
                .FirstOrDefault();
            if (nearest.Address == null || nearest.Meters > NearestAddressMaxMeters)
                return Refusal(420, string.Format(CultureInfo.InvariantCulture, "No address within {0} m of {1}, {2}.", NearestAddressMaxMeters, y, x));
            return new JObject { ["Status"] = 200, ["AddressDetails"] = nearest.Address };
        }

        /// <summary>
        /// Leg by leg between the addresses' coordinates: distances (meters), durations (seconds), and
        /// the route points when asked.
        /// </summary>
        private static JObject Itinerary(JObject request)
        {
            var points = (request["Addresses"] as JArray ?? new JArray()).OfType<JObject>().Select(a => a["Coordinates"] as JObject).ToList();
            if (points.Count < 2 || points.Any(p => p == null || ((double)p["X"] == 0 && (double)p["Y"] == 0)))
                return Refusal(400, "An itinerary needs two or more addresses with coordinates.");
            var distances = new List<int>();
            for (var i = 1; i < points.Count; i++)
                distances.Add((int)Math.Round(Meters((double)points[i - 1]["Y"], (double)points[i - 1]["X"], (double)points[i]["Y"], (double)points[i]["X"])));
            var durations = distances.Select(d => (int)Math.Round(d / TownSpeedInMetersBySecond)).ToList();
            var answer = new JObject
            {
                ["Status"] = 200,
                ["Distances"] = new JArray(distances),
                ["Durations"] = new JArray(durations),
                ["TotalDistance"] = distances.Sum(),
                ["TotalDuration"] = durations.Sum(),
                ["KeyPoints"] = new JArray(points.Select(p => p.DeepClone())),
            };
            if ((bool?)request["WithRoutePoint"] == true)
                answer["RoutePoints"] = new JArray(points.Select(p => p.DeepClone()));
            return answer;
        }

        /// <summary>
        /// The geolocation server's device calls; null for another route.
        /// </summary>
        internal string Device(string path, string body)
        {
            path = (path ?? string.Empty).TrimEnd('/');
            var at = path.IndexOf(DeviceRoute, StringComparison.OrdinalIgnoreCase);
            if (at < 0)
                return null;
            var request = DispatchData.Read(body);
            var license = (string)request["License"];
            var known = string.Equals(license, data.CustomerCode, StringComparison.OrdinalIgnoreCase);
            JObject answer;
            lock (data.Lock)
            {
                switch (path.Substring(at + DeviceRoute.Length).ToLowerInvariant())
                {
                    case "isregistred":
                        var device = devices.FirstOrDefault(d => d.License == license && d.ConstructorId == (string)request["ConstructorDeviceId"]);
                        answer = known ? new JObject { ["DeviceId"] = device.Id == 0 ? null : (int?)device.Id } : new JObject { ["Error"] = "Unknown licence " + license };
                        break;
                    case "register":
                        answer = Register(request, known);
                        break;
                    case "replace":
                        answer = Replace(request, license);
                        break;
                    default:
                        return null;
                }
            }
            return DispatchData.Write(answer);
        }

        private JObject Register(JObject request, bool known)
        {
            var constructorId = (string)request["ConstructorDeviceId"];
            if (!known)
                return new JObject { ["Status"] = -3, ["Error"] = "Unknown licence " + (string)request["License"] };
            if (string.IsNullOrWhiteSpace(constructorId))
                return new JObject { ["Status"] = -4, ["Error"] = "No constructor device id." };
            var index = devices.FindIndex(d => d.License == (string)request["License"] && d.ConstructorId == constructorId);
            if (index >= 0)
            {
                devices[index] = (devices[index].Id, constructorId, devices[index].License, (string)request["Label"]);
                return new JObject { ["Status"] = 1, ["DeviceId"] = devices[index].Id };
            }
            var id = data.NewId();
            devices.Add((id, constructorId, (string)request["License"], (string)request["Label"]));
            return new JObject { ["Status"] = 0, ["DeviceId"] = id };
        }

        private JObject Replace(JObject request, string license)
        {
            int oldId = (int?)request["OldIdDevice"] ?? 0, newId = (int?)request["NewIdDevice"] ?? 0;
            var index = devices.FindIndex(d => d.Id == oldId && d.License == license);
            if (index < 0)
                return new JObject { ["Succeed"] = false, ["Error"] = "Unknown device " + oldId };
            if (newId <= 0 || devices.Any(d => d.Id == newId))
                return new JObject { ["Succeed"] = false, ["Error"] = "Device id " + newId + " is not free." };
            devices[index] = (newId, devices[index].ConstructorId, license, devices[index].Label);
            return new JObject { ["Succeed"] = true };
        }
    }
}
