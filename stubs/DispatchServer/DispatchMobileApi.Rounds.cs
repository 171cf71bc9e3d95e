// Stand-in of the DispatchMobile server (not the product's server): rounds and linehauls. A round or a
// linehaul groups some of the driver's transports; each transport keeps its round (RoundId, RoundLabel)
// and its linehaul (Linehaul: Id, Status = LinehaulTransportStatus 1 waiting, 2 inside, 3 referent), so a
// later GetTransports returns them. A transport id that is not the driver's is refused.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace DispatchServer
{
    internal sealed partial class DispatchMobileApi
    {
        private const int WaitingForLinehaul = 1, InsideLinehaul = 2, LinehaulReferent = 3;

        private void AddRoundRoutes()
        {
            routes["CreateRound"] = (Family.Base, CreateRound);
            routes["AddTransportsToRound"] = (Family.Base, call => Group(call, t => SetRound(t, (int)call.Request["RoundId"], null)));
            routes["RemoveTransportsFromRound"] = (Family.Base, call => Group(call, t => SetRound(t, 0, null)));
            routes["CreateLinehaul"] = (Family.Base, CreateLinehaul);
            routes["AddTransportsToLinehaul"] = (Family.Base, call => Group(call, t => SetLinehaul(t, (int)call.Request["LinehaulId"], InsideLinehaul)));
            routes["RemoveTransportsFromLinehaul"] = (Family.Base, call => Group(call, t => SetLinehaul(t, 0, WaitingForLinehaul)));
            routes["AddTransportsToLinehaulWaitingList"] = (Family.Base, call => Group(call, t => SetLinehaul(t, 0, WaitingForLinehaul)));
            routes["RemoveTransportsFromLinehaulWaitingList"] = (Family.Base, call => Group(call, t => t.Mission.Remove("Linehaul")));
        }

        /// <summary>
        /// The driver's transports of the request's TransportIds; null when one of them is not the driver's.
        /// </summary>
        private List<DispatchData.Transport> Listed(Call call)
        {
            var ids = Ints(call.Request["TransportIds"]);
            var found = DriverTransports(call).Where(t => ids.Contains(t.Id)).ToList();
            return found.Count == ids.Count ? found : null;
        }

        private JObject Group(Call call, System.Action<DispatchData.Transport> change)
        {
            var transports = Listed(call);
            if (transports == null)
                return call.Refuse(TransportNotFound, 404, "Unknown transport.");
            foreach (var transport in transports)
            {
                change(transport);
                data.Touch(transport);
            }
            return new JObject();
        }

        private static void SetRound(DispatchData.Transport transport, int roundId, string label)
        {
            transport.Mission["RoundId"] = roundId;
            transport.Mission["RoundLabel"] = label;
        }

        private static void SetLinehaul(DispatchData.Transport transport, int linehaulId, int status)
        {
            transport.Mission["Linehaul"] = new JObject { ["Id"] = linehaulId, ["Status"] = status };
        }

        /// <summary>
        /// A transport standing for a round or linehaul, the driver's, with no point of its own.
        /// </summary>
        private DispatchData.Transport Representative(Call call, string label)
        {
            var id = data.NewId();
            var transport = new DispatchData.Transport { DriverId = call.DriverId, Mission = new JObject { ["InternalMissionID"] = id, ["MissionNumber"] = id, ["State"] = "Attribue", ["CustomerLabel"] = label, ["Packages"] = new JArray() } };
            data.Transports.Add(transport);
            return transport;
        }

        private JObject CreateRound(Call call)
        {
            var transports = Listed(call);
            if (transports == null)
                return call.Refuse(TransportNotFound, 404, "Unknown transport.");
            var roundId = data.NewId();
            var label = (string)call.Request["Label"];
            var answer = new JObject { ["RoundId"] = roundId, ["RoundLabel"] = label };
            if ((bool?)call.Request["CreateTransport"] == true)
            {
                var representative = Representative(call, label);
                transports.Add(representative);
                answer["TransportId"] = representative.Id;
            }
            foreach (var transport in transports)
            {
                SetRound(transport, roundId, label);
                data.Touch(transport);
            }
            return answer;
        }

        /// <summary>
        /// GET GetRoundTransportsReport?roundId=N / GetLinehaulTransportsReport?linehaulId=N: the transports of the
        /// round or linehaul as a short RTF document; null for another route.
        /// </summary>
        internal IResult Report(string route, HttpRequest http)
        {
            Func<DispatchData.Transport, int> key;
            string id;
            if (string.Equals(route, "GetRoundTransportsReport", StringComparison.OrdinalIgnoreCase))
                (key, id) = (t => (int?)t.Mission["RoundId"] ?? 0, http.Query["roundId"]);
            else if (string.Equals(route, "GetLinehaulTransportsReport", StringComparison.OrdinalIgnoreCase))
                (key, id) = (t => (int?)t.Mission["Linehaul"]?["Id"] ?? 0, http.Query["linehaulId"]);
            else
                return Results.NotFound();
            lock (data.Lock)
            {
                var numbers = data.Transports.Where(t => int.TryParse(id, out var wanted) && wanted != 0 && key(t) == wanted).Select(t => (string)t.Mission["MissionNumber"]);
                return Results.Text("{\\rtf1 " + route + " " + id + ": " + string.Join(", ", numbers) + "}", "application/rtf");
            }
        }

        private JObject CreateLinehaul(Call call)
        {
            var transports = Listed(call);
            if (transports == null || transports.Count == 0)
                return call.Refuse(TransportNotFound, 404, "Unknown transport.");
            var linehaulId = data.NewId();
            var label = (string)call.Request["Label"];
            var referent = Representative(call, label);
            SetLinehaul(referent, linehaulId, LinehaulReferent);
            foreach (var transport in transports)
            {
                SetLinehaul(transport, linehaulId, InsideLinehaul);
                data.Touch(transport);
            }
            return new JObject { ["LinehaulId"] = linehaulId, ["LinehaulLabel"] = label, ["TransportId"] = referent.Id };
        }
    }
}
