// Stand-in of the servers of the other roles (not the product's servers), for the engine's actions of
// those roles; routes are the names of the engine's DTOs as DispatchApiRoutes gives them:
//   POST /DispatchWeb/GetClientPOI               the orderer's points of interest (families) of the customers asked for
//   POST /DispatchApi/Planning                   the DispatchUser plannings matching the filter (label, active, entities, page)
//   POST /DispatchOrderer/PlanningOfferReservation  the reservations of a transport
//   POST /DispatchScan/Scan                      the dock scan: the transports holding a package of that barcode
// Data: "Roles" of seed.json, and the transports the DispatchMobile stand-in keeps.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DispatchServer
{
    internal sealed class DispatchRolesApi
    {
        private readonly DispatchData data;
        private readonly JObject roles;

        private DispatchRolesApi(DispatchData data, string seedPath)
        {
            this.data = data;
            var text = File.ReadAllText(seedPath).Replace("{today}", DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            roles = (JObject)JsonConvert.DeserializeObject<JObject>(text, DispatchData.Settings)["Roles"] ?? new JObject();
        }

        internal static void Map(WebApplication app, DispatchData data, string seedPath)
        {
            var api = new DispatchRolesApi(data, seedPath);
            app.MapPost("/DispatchWeb/{route}", (string route, HttpRequest request) => Program.Answer(request, body => route == "GetClientPOI" ? api.PointsOfInterest(DispatchData.Read(body)) : null));
            app.MapPost("/DispatchApi/{route}", (string route, HttpRequest request) => Program.Answer(request, body => route == "Planning" ? api.Plannings(DispatchData.Read(body)) : null));
            app.MapPost("/DispatchOrderer/{route}", (string route, HttpRequest request) => Program.Answer(request, body => route == "PlanningOfferReservation" ? api.Reservations(DispatchData.Read(body)) : null));
            app.MapPost("/DispatchScan/{route}", (string route, HttpRequest request) => Program.Answer(request, body => route == "Scan" ? api.Scan(DispatchData.Read(body)) : null));
        }

        /// <summary>
        /// The families of the customers named (all when none is), answered with DispatchWeb's OK status.
        /// </summary>
        private string PointsOfInterest(JObject request)
        {
            var codes = (request["ClientCodeList"] as JArray ?? new JArray()).Select(c => (string)c).ToList();
            var families = Array("PointsOfInterest").Where(f => codes.Count == 0 || codes.Contains((string)f["ClientCode"]));
            return DispatchData.Write(new JObject { ["Status"] = 200, ["POIList"] = new JArray(families) });
        }

        /// <summary>
        /// The plannings whose label holds the filter's, of the state and entities asked for, one page of them.
        /// </summary>
        private string Plannings(JObject filter)
        {
            var label = (string)filter["Label"] ?? string.Empty;
            var active = (bool?)filter["IsActive"];
            var entities = (filter["EntityIds"] as JArray ?? new JArray()).Select(e => (string)e).ToList();
            var found = Array("Plannings").Where(p => ((string)p["Label"]).IndexOf(label, StringComparison.OrdinalIgnoreCase) >= 0
                && (active == null || (bool)p["IsActive"] == active)
                && (entities.Count == 0 || p["EntityIds"].Any(e => entities.Contains((string)e))));
            int size = (int?)filter["MaxResultsPerPage"] ?? int.MaxValue;
            found = found.Skip(((int?)filter["PageIndex"] ?? 0) * size).Take(size);
            return JsonConvert.SerializeObject(new JArray(found.Select(p => new JObject { ["Id"] = p["Id"], ["Label"] = p["Label"], ["PublishedWeeksNumber"] = p["PublishedWeeksNumber"] })), Formatting.None, DispatchData.Settings);
        }

        private string Reservations(JObject filter)
        {
            var transportId = (int?)filter["TransportId"] ?? 0;
            var found = Array("Reservations").Where(r => (int)r["TransportId"] == transportId);
            return JsonConvert.SerializeObject(new JArray(found), Formatting.None, DispatchData.Settings);
        }

        /// <summary>
        /// The transports (of any driver) with a package of the barcode, as the dock sees them; status
        /// 9003 (mission not found) when there is none.
        /// </summary>
        private string Scan(JObject request)
        {
            var barcode = (string)request["Barcode"];
            lock (data.Lock)
            {
                var transports = data.Transports.Where(t => !string.IsNullOrEmpty(barcode) && (t.Mission["Packages"] as JArray ?? new JArray()).Any(p => (string)p["BarCode"] == barcode))
                    .Select(t => new JObject
                    {
                        ["TransportId"] = t.Id,
                        ["MissionNumber"] = t.Mission["MissionNumber"],
                        ["CustomerCode"] = t.Mission["CustomerCode"],
                        ["CustomerLabel"] = t.Mission["CustomerLabel"],
                        ["State"] = t.Mission["State"],
                        ["Packages"] = new JArray((t.Mission["Packages"] as JArray ?? new JArray()).Select(p => new JObject { ["Id"] = p["Id"], ["Barcode"] = p["BarCode"], ["Code"] = p["Code"], ["Quantity"] = p["Quantity"] }))
                    }).ToList();
                return transports.Count == 0
                    ? DispatchData.Write(new JObject { ["Status"] = 9003, ["Message"] = "Mission not found" })
                    : DispatchData.Write(new JObject { ["Status"] = 0, ["Transports"] = new JArray(transports) });
            }
        }

        private JArray Array(string name) => roles[name] as JArray ?? new JArray();
    }
}
