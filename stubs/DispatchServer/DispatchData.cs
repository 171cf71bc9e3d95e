// Stand-in of the Dispatch servers (not the product's server): the data they share, in memory,
// seeded from seed.json. Every change goes through one lock, so a later call sees what an earlier one did.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DispatchServer
{
    public sealed class DispatchData
    {
        /// <summary>
        /// Requests and seed keep their dates as the text they came in (Microsoft or ISO dates).
        /// </summary>
        internal static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            DateParseHandling = DateParseHandling.None,
            DateFormatHandling = DateFormatHandling.MicrosoftDateFormat,
            NullValueHandling = NullValueHandling.Ignore,
        };

        internal readonly object Lock = new object();

        /// <summary>The customer code (licence) of the provisioned devices.</summary>
        internal string CustomerCode;
        internal string ServerVersionName;
        internal int ServerVersionCode;
        internal JArray Drivers;
        internal List<Transport> Transports = new List<Transport>();
        internal JObject References;
        internal JArray TrackedPoints;
        internal JObject Store;

        internal readonly Dictionary<string, JObject> Sessions = new Dictionary<string, JObject>();
        internal readonly List<JObject> Declarations = new List<JObject>();
        internal readonly List<JObject> Absences = new List<JObject>();
        internal readonly List<JObject> Messages = new List<JObject>();
        internal readonly Dictionary<int, byte[]> Files = new Dictionary<int, byte[]>();
        internal readonly List<JObject> Positions = new List<JObject>();
        internal int LastId = 1000;

        /// <summary>Moves on at every change of a transport; the notification checks compare with it.</summary>
        internal long Tick;

        internal sealed class Transport
        {
            internal int DriverId;
            internal long Tick;
            internal JObject Mission;

            internal int Id => (int)Mission["InternalMissionID"];
        }

        /// <summary>
        /// "{today}" in the seed stands for the day the server starts, so the seeded transports are due today.
        /// </summary>
        internal static DispatchData Load(string path)
        {
            var text = File.ReadAllText(path).Replace("{today}", DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            var seed = JsonConvert.DeserializeObject<JObject>(text, Settings);
            var data = new DispatchData
            {
                CustomerCode = (string)seed["CustomerCode"],
                ServerVersionName = (string)seed["ServerVersionName"],
                ServerVersionCode = (int?)seed["ServerVersionCode"] ?? 0,
                Drivers = (JArray)seed["Drivers"] ?? new JArray(),
                References = (JObject)seed["References"] ?? new JObject(),
                TrackedPoints = (JArray)seed["TrackedPoints"] ?? new JArray(),
                Store = (JObject)seed["Store"] ?? new JObject(),
            };
            foreach (JObject entry in (JArray)seed["Transports"] ?? new JArray())
                data.Transports.Add(new Transport { DriverId = (int)entry["DriverId"], Mission = (JObject)entry["Mission"], Tick = ++data.Tick });
            data.Messages.AddRange(((JArray)seed["Messages"] ?? new JArray()).Cast<JObject>());
            return data;
        }

        internal int NewId() => ++LastId;

        internal void Touch(Transport transport) => transport.Tick = ++Tick;

        internal static string Now() => MicrosoftDate(DateTime.UtcNow);

        internal static string MicrosoftDate(DateTime utc)
        {
            return "/Date(" + new DateTimeOffset(DateTime.SpecifyKind(utc, DateTimeKind.Utc)).ToUnixTimeMilliseconds().ToString(CultureInfo.InvariantCulture) + ")/";
        }

        /// <summary>
        /// Reads a date the engine sent (Microsoft "/Date(ms+zone)/" or ISO); null when there is none.
        /// </summary>
        internal static DateTime? ParseDate(JToken token)
        {
            var text = (string)token;
            if (string.IsNullOrWhiteSpace(text))
                return null;
            if (text.StartsWith("/Date(", StringComparison.Ordinal))
            {
                var digits = new string(text.Substring(6).TakeWhile((c, i) => char.IsDigit(c) || (i == 0 && c == '-')).ToArray());
                return DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(digits, CultureInfo.InvariantCulture)).UtcDateTime;
            }
            return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
        }

        internal static string Write(JObject answer) => JsonConvert.SerializeObject(answer, Formatting.None, Settings);

        internal static JObject Read(string body)
        {
            return string.IsNullOrWhiteSpace(body) ? new JObject() : JsonConvert.DeserializeObject<JObject>(body, Settings) ?? new JObject();
        }
    }
}
