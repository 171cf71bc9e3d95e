// Stand-in of the DispatchMobile server (not the product's server): the calls of the driver's app.
// A route is the name of the engine's request DTO without its Request marker (GetTransportsRequest ->
// GetTransports, RequestMissionSetAction -> MissionSetAction), or of its response DTO for a bare
// RequestType. A request deriving RequestTypeBase is answered as a ResponseTypeBase (Status 0 = Ok,
// Message), one deriving RequestType as a ResponseType (Status 200 = OK, Errors, UserFriendlyMessage).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace DispatchServer
{
    internal sealed partial class DispatchMobileApi
    {
        private enum Family { Base, Type }

        private delegate JObject Handler(Call call);

        private sealed class Call
        {
            internal JObject Request;
            internal JObject Driver;
            internal Family Family;

            internal int DriverId => (int)Driver["User"]["InternalDriverId"];

            internal string DriverName => (string)Driver["User"]["Name"];

            /// <summary>
            /// A refusal in the answer's own status: code is the ResponseStatusCode of a ResponseTypeBase,
            /// httpStatus the HttpStatusCode of a ResponseType.
            /// </summary>
            internal JObject Refuse(int code, int httpStatus, string message)
            {
                return Family == Family.Base
                    ? new JObject { ["Status"] = code, ["Message"] = message }
                    : new JObject { ["Status"] = httpStatus, ["UserFriendlyMessage"] = message, ["Errors"] = new JArray(message) };
            }
        }

        // ResponseStatusCode values of the engine's DTO.
        private const int WrongLicense = 8000, BadCredentials = 8001, MissingMandatoryFields = 8002, EntityNotFound = 8003,
            UnauthorizedAccessToTransport = 8004, TransportNotFound = 8005, UnableToProceed = 8011, SessionExpired = 1005;

        // OrderStateEnum of the engine, by value.
        private static readonly string[] OrderStates = { "None", "Saisi", "PreAttributionb", "PreAttributionB", "Attribue", "Enleve", "Livre", "Termine", "Facture", "Annule", "Desattribue", "Suspendu", "Litige", "PreFacture" };

        // Mission.State as the app reads it (MissionSummaryViewModel: to pick up, to deliver; IsDelivered: Livre); the other states keep their name.
        private static readonly Dictionary<string, string> MissionStates = new Dictionary<string, string> { ["Attribue"] = "ToBeTransported", ["Enleve"] = "ToDeliverAndTransported" };

        // RequestMissionSetAction.EnumState of the engine, by value: the state each action leaves the transport in.
        private static readonly string[] ActionStates = { "Desattribue", "Attribue", "Enleve", "Livre", "Attribue" };

        private readonly DispatchData data;
        private readonly Dictionary<string, (Family Family, Handler Handler)> routes;

        internal DispatchMobileApi(DispatchData data)
        {
            this.data = data;
            routes = new Dictionary<string, (Family, Handler)>(StringComparer.OrdinalIgnoreCase)
            {
                ["Authentication"] = (Family.Base, SignIn),
                ["Authentification"] = (Family.Type, SignIn),
                ["Logout"] = (Family.Type, Logout),
                ["GetTransports"] = (Family.Base, GetTransports),
                ["GetPaginatedMissions"] = (Family.Type, GetPaginatedMissions),
                ["GetTrackedPoints"] = (Family.Base, GetTrackedPoints),
                ["GetExternalAddressCode"] = (Family.Type, GetExternalAddressCode),
                ["MissionSetAction"] = (Family.Type, MissionSetAction),
                ["MissionSetSubstate"] = (Family.Type, MissionSetSubstate),
                ["MissionSetAnomaly"] = (Family.Type, MissionSetAnomaly),
                ["MissionSetComment"] = (Family.Type, MissionSetComment),
                ["MissionUploadFile"] = (Family.Type, MissionUploadFile),
                ["UpdateMissionFields"] = (Family.Type, UpdateMissionFields),
                ["ChangePackageState"] = (Family.Type, ChangePackageState),
                ["UpdateMissionPackages"] = (Family.Type, UpdateMissionPackages),
                ["SetWorkingTimesDeclaration"] = (Family.Type, SetWorkingTimesDeclaration),
                ["GetDriverDeclaration"] = (Family.Type, GetDriverDeclaration),
                ["SetAbsence"] = (Family.Type, SetAbsence),
                ["GetCurrentDriverAbsenceDeclaration"] = (Family.Type, GetCurrentDriverAbsenceDeclaration),
                ["SendChatMessage"] = (Family.Type, SendChatMessage),
                ["SendMessage"] = (Family.Type, SendChatMessage),
                ["GetLastChats"] = (Family.Type, GetLastChats),
                ["ChatMessages"] = (Family.Type, ChatMessages),
                ["MarkChatMessageAsRead"] = (Family.Type, MarkChatMessageAsRead),
                ["CheckDriverNotifications"] = (Family.Type, CheckDriverNotifications),
                ["GetDriverNotifications"] = (Family.Base, GetDriverNotifications),
            };

            // The reference lists the driver downloads, kept in the seed under their route with the
            // fields of their response DTO.
            foreach (var (route, family) in new[]
            {
                ("GetAnomaliesTypes", Family.Type), ("GetDisputesTypes", Family.Type), ("GetSubstatesTypes", Family.Type),
                ("GetPackageStatesTypes", Family.Type), ("GetPackageNatures", Family.Type), ("GetBarcodeConfigurations", Family.Type),
                ("GetCompanyParameters", Family.Type), ("GetSmsTemplates", Family.Type), ("GetTimeManagementTypes", Family.Type),
                ("GetAbsenceReason", Family.Type), ("GetUserAvailableVehicleTypes", Family.Base), ("GetUserPersonalData", Family.Base),
                ("GetVehicles", Family.Base),
            })
            {
                routes[route] = (family, call => (JObject)Reference(route).DeepClone());
            }
            AddRoundRoutes();
            AddMissionRoutes();
        }

        /// <summary>
        /// Answers one call; null for a route it does not serve.
        /// </summary>
        internal string Handle(string route, string body, HttpRequest http)
        {
            if (!routes.TryGetValue(route, out var entry))
                return null;
            var call = new Call { Request = DispatchData.Read(body), Family = entry.Family };
            JObject answer;
            lock (data.Lock)
            {
                var signIn = string.Equals(route, "Authentication", StringComparison.OrdinalIgnoreCase) || string.Equals(route, "Authentification", StringComparison.OrdinalIgnoreCase);
                if (!signIn)
                    call.Driver = FindDriver(call.Request["Credential"] as JObject, http.Headers.Authorization.ToString());
                if (!signIn && call.Driver == null)
                    answer = call.Refuse(SessionExpired, 401, "Your session has expired, please sign in again.");
                else
                    answer = entry.Handler(call);
            }
            if (answer["Status"] == null)
            {
                answer["Status"] = call.Family == Family.Base ? 0 : 200;
                if (call.Family == Family.Type)
                    answer["Errors"] = new JArray();
            }
            return DispatchData.Write(answer);
        }

        /// <summary>
        /// The list or object kept under name, made when missing (a token set on a property is
        /// copied, so a new one is put in place before it is filled).
        /// </summary>
        private static T Child<T>(JObject owner, string name) where T : JContainer, new()
        {
            if (owner[name] is T existing)
                return existing;
            var created = new T();
            owner[name] = created;
            return created;
        }

        private JObject Reference(string route) => data.References[route] as JObject ?? new JObject();

        /// <summary>
        /// The signed-in driver: by the session token (in the credential or as a bearer token), or by
        /// login and password under the customer's licence.
        /// </summary>
        private JObject FindDriver(JObject credential, string authorization)
        {
            var token = (string)credential?["SessionToken"];
            if (string.IsNullOrEmpty(token) && authorization.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
                token = authorization.Substring(7).Trim();
            if (!string.IsNullOrEmpty(token) && data.Sessions.TryGetValue(token, out var driver))
                return driver;
            if (credential == null || !string.Equals((string)credential["License"], data.CustomerCode, StringComparison.OrdinalIgnoreCase))
                return null;
            return data.Drivers.OfType<JObject>().FirstOrDefault(d =>
                string.Equals((string)d["Login"], (string)credential["Login"], StringComparison.OrdinalIgnoreCase)
                && (string)d["Password"] == (string)credential["Password"]);
        }

        private JObject SignIn(Call call)
        {
            var credential = call.Request["Credential"] as JObject;
            var login = (string)credential?["Login"];
            if (string.IsNullOrWhiteSpace(login) || string.IsNullOrEmpty((string)credential["Password"]))
                return call.Refuse(MissingMandatoryFields, 400, "Login and password are required.");
            if (!string.Equals((string)credential["License"], data.CustomerCode, StringComparison.OrdinalIgnoreCase))
                return call.Refuse(WrongLicense, 403, string.Format("Unknown licence code '{0}'.", (string)credential["License"]));
            var driver = data.Drivers.OfType<JObject>().FirstOrDefault(d => string.Equals((string)d["Login"], login, StringComparison.OrdinalIgnoreCase));
            if (driver == null || (string)driver["Password"] != (string)credential["Password"])
                return call.Refuse(BadCredentials, 401, "Wrong login or password.");

            var token = Guid.NewGuid().ToString("N");
            data.Sessions[token] = driver;
            var user = (JObject)driver["User"].DeepClone();
            user["Login"] = (string)driver["Login"];
            user["License"] = data.CustomerCode;
            var now = DispatchData.Now();
            var serverTime = new JObject { ["UtcDate"] = now, ["LocalDate"] = now, ["TimeZoneWindowsId"] = "UTC", ["TimeZoneDisplayName"] = "UTC", ["CurrentUtcOffset"] = "+00:00" };
            if (call.Family == Family.Type)
                return new JObject { ["Name"] = user["Name"], ["User"] = user, ["VersionName"] = data.ServerVersionName, ["VersionCode"] = data.ServerVersionCode, ["ServerTime"] = serverTime };
            return new JObject
            {
                ["User"] = user,
                ["SessionToken"] = token,
                ["DispatchMobileVersionName"] = data.ServerVersionName,
                ["DispatchMobileVersionCode"] = data.ServerVersionCode,
                ["ServerTime"] = serverTime,
            };
        }

        private JObject Logout(Call call)
        {
            foreach (var token in data.Sessions.Where(s => s.Value == call.Driver).Select(s => s.Key).ToList())
                data.Sessions.Remove(token);
            return new JObject();
        }

        private static List<int> Ints(JToken token) => token is JArray array ? array.Select(t => (int)t).ToList() : new List<int>();

        private static bool IsDone(DispatchData.Transport t) => (string)t.Mission["State"] == "Livre" || (string)t.Mission["State"] == "Termine";

        /// <summary>
        /// The driver's transports; a rejected (unassigned) transport is no longer the driver's.
        /// </summary>
        private IEnumerable<DispatchData.Transport> DriverTransports(Call call, bool bypassDriverRestriction = false)
        {
            return data.Transports.Where(t => bypassDriverRestriction || t.DriverId == call.DriverId);
        }

        private static bool MatchesBarcode(JObject mission, string barcode)
        {
            return barcode == (string)mission["Receipt"] || barcode == (string)mission["TrackId"] || barcode == (string)mission["MissionNumber"]
                || (mission["Packages"] as JArray ?? new JArray()).Any(p => barcode == (string)p["BarCode"] || barcode == (string)p["Code"]);
        }

        private static JObject Output(DispatchData.Transport transport, bool withHistory)
        {
            var mission = (JObject)transport.Mission.DeepClone();
            if (!withHistory)
                mission.Remove("HistoryLines");
            if (MissionStates.TryGetValue((string)mission["State"] ?? "", out var state))
                mission["State"] = state;
            return mission;
        }

        private JObject GetTransports(Call call)
        {
            var request = call.Request;
            var ids = Ints(request["TransportsIds"]).Concat(Ints(request["MissionsIds"])).ToList();
            var roundIds = Ints(request["RoundIds"]);
            var states = Ints(request["OrderStates"]).Select(s => OrderStates[s]).ToList();
            var barcode = (string)request["Barcode"];
            var found = DriverTransports(call, (bool?)request["BypassAgencyAndDriverRestrictions"] == true)
                .Where(t => ids.Count == 0 || ids.Contains(t.Id))
                .Where(t => string.IsNullOrEmpty(barcode) || MatchesBarcode(t.Mission, barcode))
                .Where(t => roundIds.Count == 0 || roundIds.Contains((int?)t.Mission["RoundId"] ?? 0))
                .Where(t => states.Count == 0 || states.Contains((string)t.Mission["State"]))
                .Where(t => ids.Count > 0 || (bool?)request["LoadDeliveredTransports"] == true || !IsDone(t))
                .Select(t => Output(t, (bool?)request["LoadTransportHistory"] == true));
            // Transports asked by id are the notified ones (alerting): each comes flagged Modified (NotificationType 1).
            return new JObject { ["Transports"] = new JArray(found.Select(m => { if (ids.Count > 0) m["Notification"] = 1; return m; })) };
        }

        private JObject GetPaginatedMissions(Call call)
        {
            var request = call.Request;
            var numbers = Ints(request["MissionNumbers"]);
            var all = DriverTransports(call).Where(t => numbers.Count == 0 || numbers.Contains((int?)t.Mission["MissionNumber"] ?? 0)).ToList();
            var rows = Math.Max(1, (int?)request["Pagination"]?["RowsNumber"] ?? all.Count);
            var page = Math.Max(1, (int?)request["Pagination"]?["PageNumber"] ?? 1);
            return new JObject
            {
                ["Missions"] = new JArray(all.Skip((page - 1) * rows).Take(rows).Select(t => Output(t, (bool?)request["LoadMissionHistory"] == true))),
                ["Pagination"] = new JObject { ["RowsNumber"] = rows, ["PageNumber"] = page, ["PagesCount"] = (all.Count + rows - 1) / rows },
            };
        }

        private JObject GetTrackedPoints(Call call)
        {
            var ids = Ints(call.Request["TrackedPointIds"]);
            return new JObject { ["TrackedPoints"] = new JArray(data.TrackedPoints.Where(p => ids.Count == 0 || ids.Contains((int)p["WayPointId"])).Select(p => p.DeepClone())) };
        }

        /// <summary>
        /// The external codes of the asked addresses: those their transport points carry ("ExternalCodes"; none in the seed).
        /// </summary>
        private JObject GetExternalAddressCode(Call call)
        {
            var points = data.Transports.SelectMany(t => new[] { t.Mission["PickedUpPoint"], t.Mission["DeliveryPoint"] }).OfType<JObject>().ToList();
            return new JObject
            {
                ["Association"] = new JArray((call.Request["Association"] as JArray ?? new JArray()).Select(a => new JObject
                {
                    ["Id"] = a["Id"],
                    ["CustomerCode"] = a["CustomerCode"],
                    ["ExternalCodes"] = new JArray(points.Where(p => (int?)p["AddressId"] == (int?)a["Id"]).SelectMany(p => p["ExternalCodes"] as JArray ?? new JArray()).Select(c => (string)c).Distinct()),
                })),
            };
        }

        /// <summary>
        /// The transport a state call names (by id, or by barcode), if it is the driver's.
        /// </summary>
        private DispatchData.Transport FindTransport(Call call, JToken id, out JObject refusal)
        {
            var barcode = (string)call.Request["Barcode"];
            var transport = data.Transports.FirstOrDefault(t => ((int?)id ?? 0) == t.Id || (!string.IsNullOrEmpty(barcode) && MatchesBarcode(t.Mission, barcode)));
            refusal = null;
            if (transport == null)
                refusal = call.Refuse(TransportNotFound, 404, string.Format("Transport {0} not found.", (int?)id ?? 0));
            else if (transport.DriverId != call.DriverId)
                refusal = call.Refuse(UnauthorizedAccessToTransport, 403, string.Format("Transport {0} is not assigned to you.", transport.Id));
            return refusal == null ? transport : null;
        }

        private void AddHistory(Call call, DispatchData.Transport transport, string comment)
        {
            var utc = (string)call.Request["DateUtc"] ?? DispatchData.Now();
            var lines = Child<JArray>(transport.Mission, "HistoryLines");
            lines.Add(new JObject
            {
                ["StateCode"] = transport.Mission["State"],
                ["SubstateCode"] = transport.Mission["Substate"],
                ["ActionUtcDate"] = utc,
                ["ActionLocalDate"] = (string)call.Request["Date"] ?? utc,
                ["InsertionUtcDate"] = DispatchData.Now(),
                ["Comment"] = comment,
                ["UserName"] = call.DriverName,
            });
            data.Touch(transport);
        }

        private JObject MissionSetAction(Call call)
        {
            var request = call.Request;
            var transport = FindTransport(call, request["IdOT"], out var refusal);
            if (transport == null)
                return refusal;
            var action = (int?)request["State"] ?? -1;
            if (action < 0 || action >= ActionStates.Length)
                return call.Refuse(MissingMandatoryFields, 400, "Unknown action.");
            if (IsDone(transport) && action != 4)
                return call.Refuse(UnableToProceed, 409, string.Format("Transport {0} is already delivered.", transport.Id));

            var mission = transport.Mission;
            // Accepting confirms the assignment: a transport already picked up keeps its state.
            if (action != 1 || Array.IndexOf(OrderStates, (string)mission["State"]) < Array.IndexOf(OrderStates, "Attribue"))
                mission["State"] = ActionStates[action];
            if (action == 0)
                transport.DriverId = 0;
            if (action == 2 || action == 3)
            {
                var point = Child<JObject>(mission, action == 2 ? "PickedUpPoint" : "DeliveryPoint");
                point["CompletionDateUtc"] = (string)request["DateUtc"] ?? DispatchData.Now();
                point["CompletionDate"] = (string)request["Date"] ?? point["CompletionDateUtc"];
                if (request["Signature"] != null)
                    point["Signature"] = request["Signature"];
                if (request["AnomalyCode"] != null)
                    mission[action == 2 ? "PickupAnomalyCode" : "DeliveryAnomalyCode"] = request["AnomalyCode"];
            }
            if (request["Substate"] != null)
                mission["Substate"] = request["Substate"];
            if (request["Receipt"] != null)
                mission["Receipt"] = request["Receipt"];
            AddHistory(call, transport, (string)request["Comment"] ?? (string)request["AnomalyComment"]);
            return new JObject();
        }

        private JObject MissionSetSubstate(Call call)
        {
            var transport = FindTransport(call, call.Request["IdOT"], out var refusal);
            if (transport == null)
                return refusal;
            var code = (string)call.Request["Substate"];
            var substate = (Reference("GetSubstatesTypes")["Substates"] as JArray ?? new JArray()).FirstOrDefault(s => (string)s["SubstateCode"] == code);
            if (substate == null)
                return call.Refuse(EntityNotFound, 404, string.Format("Unknown substate '{0}'.", code));
            if ((bool?)substate["WillNotUpdateTransportCurrentSubstate"] != true)
                transport.Mission["Substate"] = code;
            AddHistory(call, transport, (string)call.Request["Comment"]);
            return new JObject();
        }

        private JObject MissionSetAnomaly(Call call)
        {
            var request = call.Request;
            var transport = FindTransport(call, request["IdOT"], out var refusal);
            if (transport == null)
                return refusal;
            var code = (string)request["AnomalyCode"];
            if (!(Reference("GetAnomaliesTypes")["Anomalies"] as JArray ?? new JArray()).Any(a => (string)a["Code"] == code))
                return call.Refuse(EntityNotFound, 404, string.Format("Unknown anomaly '{0}'.", code));
            if ((bool?)request["IsPickupAnomaly"] == true)
                transport.Mission["PickupAnomalyCode"] = code;
            if ((bool?)request["IsDeliveryAnomaly"] == true)
                transport.Mission["DeliveryAnomalyCode"] = code;
            AddHistory(call, transport, (string)request["AnomalyComment"]);
            return new JObject();
        }

        private JObject MissionSetComment(Call call)
        {
            var transport = FindTransport(call, call.Request["IdOT"], out var refusal);
            if (transport == null)
                return refusal;
            var fields = Child<JArray>(transport.Mission, "CustomCommentFields");
            for (var i = 1; i <= 8; i++)
            {
                var value = (string)call.Request["Comment" + i];
                if (value == null)
                    continue;
                var key = "Comment" + i;
                var field = fields.FirstOrDefault(f => (string)f["key"] == key);
                if (field == null)
                    fields.Add(new JObject { ["key"] = key, ["value"] = value });
                else
                    field["value"] = value;
            }
            data.Touch(transport);
            return new JObject();
        }

        private JObject MissionUploadFile(Call call)
        {
            var request = call.Request;
            var transport = FindTransport(call, request["IdOT"], out var refusal);
            if (transport == null)
                return refusal;
            var content = (string)request["Data"];
            var fileName = (string)request["FileName"];
            if (string.IsNullOrEmpty(content) || string.IsNullOrWhiteSpace(fileName))
                return call.Refuse(MissingMandatoryFields, 400, "A file name and its content are required.");
            var id = data.NewId();
            data.Files[id] = Convert.FromBase64String(content);
            var files = Child<JArray>(transport.Mission, "MissionFiles");
            files.Add(new JObject
            {
                ["Id"] = id,
                ["Label"] = Path.GetFileNameWithoutExtension(fileName),
                ["Extension"] = Path.GetExtension(fileName),
                ["CategoryCode"] = request["Category"],
                ["CategoryLabel"] = request["Category"],
            });
            transport.Mission["FileMissionCount"] = files.Count;
            AddHistory(call, transport, (string)request["Comment"] ?? fileName);
            return new JObject();
        }

        private JObject UpdateMissionFields(Call call)
        {
            var request = call.Request;
            var transport = FindTransport(call, request["InternalOrderId"], out var refusal);
            if (transport == null)
                return refusal;
            var mission = transport.Mission;
            foreach (var (field, target) in new[] { ("Reference1", "Reference1Value"), ("Reference2", "Reference2Value"), ("Reference3", "Reference3Value"), ("Receipt", "Receipt"), ("Notes", "Notes") })
            {
                if (request[field] != null)
                    mission[target] = request[field];
            }
            if (request["PickupComment"] != null && mission["PickedUpPoint"] is JObject pickup)
                pickup["Comment"] = request["PickupComment"];
            if (request["DeliveryComment"] != null && mission["DeliveryPoint"] is JObject delivery)
                delivery["Comment"] = request["DeliveryComment"];
            data.Touch(transport);
            return new JObject();
        }

        private JObject ChangePackageState(Call call)
        {
            var request = call.Request;
            var id = (int?)request["PackageId"] ?? 0;
            var barcode = (string)request["Barcode"];
            foreach (var transport in DriverTransports(call))
            {
                var package = (transport.Mission["Packages"] as JArray ?? new JArray()).OfType<JObject>()
                    .FirstOrDefault(p => (id > 0 && (int)p["Id"] == id) || (!string.IsNullOrEmpty(barcode) && (barcode == (string)p["BarCode"] || barcode == (string)p["Code"])));
                if (package == null)
                    continue;
                package["State"] = request["State"];
                var lines = Child<JArray>(package, "PackageHistoryLines");
                lines.Add(new JObject { ["DateUtc"] = (string)request["DateUtc"] ?? DispatchData.Now(), ["DriverId"] = call.DriverId, ["StateCode"] = request["State"], ["Comment"] = request["Comment"] });
                data.Touch(transport);
                return new JObject();
            }
            return call.Refuse(EntityNotFound, 404, string.Format("Package {0} not found.", id > 0 ? id.ToString() : barcode));
        }

        private JObject UpdateMissionPackages(Call call)
        {
            var request = call.Request;
            var transport = FindTransport(call, request["InternalMissionId"], out var refusal);
            if (transport == null)
                return refusal;
            var packages = Child<JArray>(transport.Mission, "Packages");
            var newIds = new JArray();
            foreach (JObject sent in request["Packages"] as JArray ?? new JArray())
            {
                var existing = packages.OfType<JObject>().FirstOrDefault(p => (int)p["Id"] == ((int?)sent["Id"] ?? 0));
                if ((bool?)request["DeletePackages"] == true)
                {
                    existing?.Remove();
                }
                else if (existing != null)
                {
                    existing.Merge(sent);
                }
                else
                {
                    var package = (JObject)sent.DeepClone();
                    package["Id"] = data.NewId();
                    package["TransportId"] = transport.Id;
                    packages.Add(package);
                    newIds.Add(package["Id"]);
                }
            }
            data.Touch(transport);
            return new JObject { ["Packages"] = packages.DeepClone(), ["NewPackageIds"] = newIds };
        }

        private static JObject Owned(int driverId, JObject item)
        {
            var owned = (JObject)item.DeepClone();
            owned["DriverId"] = driverId;
            return owned;
        }

        private static JObject Shown(JObject owned)
        {
            var item = (JObject)owned.DeepClone();
            item.Remove("DriverId");
            return item;
        }

        private JObject SetWorkingTimesDeclaration(Call call)
        {
            if (!(call.Request["Declaration"] is JObject declaration))
                return call.Refuse(MissingMandatoryFields, 400, "A declaration is required.");
            var stored = Owned(call.DriverId, declaration);
            stored["DeclarationId"] = data.NewId();
            stored["EventUtcDate"] = (string)declaration["EventUtcDate"] ?? DispatchData.Now();
            data.Declarations.Add(stored);
            return new JObject { ["Declaration"] = Shown(stored), ["HasValueToDeclare"] = false };
        }

        private JObject GetDriverDeclaration(Call call)
        {
            var from = DispatchData.ParseDate(call.Request["DateUTCFrom"]) ?? DateTime.MinValue;
            var to = DispatchData.ParseDate(call.Request["DateUTCTo"]) ?? DateTime.MaxValue;
            var id = (int?)call.Request["DeclarationId"];
            var found = data.Declarations.Where(d => (int)d["DriverId"] == call.DriverId)
                .Where(d => id == null || (int)d["DeclarationId"] == id)
                .Where(d => DispatchData.ParseDate(d["EventUtcDate"]) is DateTime date && date >= from && date <= to)
                .Select(Shown);
            return new JObject { ["Declarations"] = new JArray(found) };
        }

        private JObject SetAbsence(Call call)
        {
            if (!(call.Request["Absence"] is JObject absence))
                return call.Refuse(MissingMandatoryFields, 400, "An absence is required.");
            var code = (string)absence["ReasonCode"];
            var reason = (Reference("GetAbsenceReason")["AbsenceReasonCode"] as JArray ?? new JArray()).FirstOrDefault(r => (string)r["key"] == code);
            if (reason == null)
                return call.Refuse(EntityNotFound, 404, string.Format("Unknown absence reason '{0}'.", code));
            var stored = Owned(call.DriverId, absence);
            stored["Id"] = (int?)absence["Id"] ?? data.NewId();
            stored["ReasonLabel"] = reason["value"];
            data.Absences.RemoveAll(a => (int)a["Id"] == (int)stored["Id"]);
            data.Absences.Add(stored);
            return new JObject();
        }

        private JObject GetCurrentDriverAbsenceDeclaration(Call call)
        {
            var now = DateTime.UtcNow;
            var found = data.Absences.Where(a => (int)a["DriverId"] == call.DriverId)
                .Where(a => !(DispatchData.ParseDate(a["EndUtc"] ?? a["End"]) is DateTime end) || end >= now)
                .Select(Shown);
            return new JObject { ["AbsenceList"] = new JArray(found) };
        }

        private JObject SendChatMessage(Call call)
        {
            var text = (string)call.Request["Text"] ?? (string)call.Request["Content"];
            if (string.IsNullOrWhiteSpace(text))
                return call.Refuse(MissingMandatoryFields, 400, "The message is empty.");
            var sent = (string)call.Request["DateUtc"] ?? DispatchData.Now();
            data.Messages.Add(new JObject
            {
                ["DriverId"] = call.DriverId,
                ["Id"] = data.NewId(),
                ["Text"] = text,
                ["From"] = call.DriverName,
                ["FromUserId"] = call.DriverId,
                ["SendAtUtc"] = sent,
                ["SendAt"] = (string)call.Request["Date"] ?? sent,
                ["Unread"] = false,
                ["TargetId"] = call.Request["TargetId"],
            });
            return new JObject();
        }

        private IEnumerable<JObject> DriverMessages(Call call) => data.Messages.Where(m => (int)m["DriverId"] == call.DriverId);

        private JObject GetLastChats(Call call)
        {
            var last = DriverMessages(call).GroupBy(m => (int?)m["FromUserId"] ?? (int?)m["FromPersonId"]).Select(g => g.Last()).Select(Shown);
            return new JObject { ["Messages"] = new JArray(last) };
        }

        private JObject ChatMessages(Call call)
        {
            var target = (int?)call.Request["TargetId"];
            return new JObject { ["Conversation"] = new JArray(DriverMessages(call).Where(m => (int?)m["TargetId"] == target).Select(Shown)) };
        }

        private JObject MarkChatMessageAsRead(Call call)
        {
            var ids = Ints(call.Request["MessageIds"]);
            foreach (var message in DriverMessages(call).Where(m => ids.Contains((int)m["Id"])))
                message["Unread"] = false;
            return new JObject();
        }

        private JObject CheckDriverNotifications(Call call)
        {
            var since = (long?)call.Request["OrderLastHistoryTick"] ?? 0;
            return new JObject
            {
                ["HasOrderModifications"] = DriverTransports(call).Any(t => t.Tick > since),
                ["OrderLastHistoryId"] = (int?)call.Request["OrderLastHistoryId"] ?? 0,
                ["OrderLastHistoryTick"] = data.Tick,
                ["HasNewChatMessages"] = DriverMessages(call).Any(m => (bool?)m["Unread"] == true),
            };
        }

        private JObject GetDriverNotifications(Call call)
        {
            var since = (long?)call.Request["LastNotificationTickForTransports"] ?? 0;
            return new JObject
            {
                ["NotifiedTransports"] = new JArray(DriverTransports(call).Where(t => t.Tick > since).Select(t => new JObject { ["Notification"] = 1, ["Key"] = t.Id })),
                ["LastNotificationTickForTransports"] = data.Tick,
                ["NotifiedTrackedPoints"] = new JArray(),
                ["LastNotificationTickForTrackedPoints"] = (long?)call.Request["LastNotificationTickForTrackedPoints"] ?? 0,
                ["HasNewMessages"] = DriverMessages(call).Any(m => (bool?)m["Unread"] == true),
            };
        }
    }
}
