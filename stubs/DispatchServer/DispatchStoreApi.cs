// Stand-in of the DispatchStore server and of the geolocation push (not the product's servers).
// Store routes are the names of the engine's DispatchStore DTOs without their Request marker
// (CheckWorkflowUpdateRequest -> CheckWorkflowUpdate); answers are StoreBaseResponse
// (Success, Status 200 = OK, UserFriendlyErrorMessage, ErrorList). The store's licence check
// (CheckLicense, and GetWorkflowInformations, through which the engine's CredentialChecker checks a
// licence at first launch) refuses every licence: no licence is sold here.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace DispatchServer
{
    internal sealed class DispatchStoreApi
    {
        private const string PositionPushRoute = "dispatchlegacygeolocation/geodevice/position/put";

        private readonly DispatchData data;
        private readonly string storeDirectory;

        internal DispatchStoreApi(DispatchData data, string storeDirectory)
        {
            this.data = data;
            this.storeDirectory = storeDirectory;
        }

        private static JObject Success(JObject answer)
        {
            answer["Success"] = true;
            answer["Status"] = 200;
            answer["ErrorList"] = new JArray();
            return answer;
        }

        private static JObject Failure(int status, string message)
        {
            return new JObject { ["Success"] = false, ["Status"] = status, ["UserFriendlyErrorMessage"] = message, ["ErrorList"] = new JArray(message) };
        }

        /// <summary>
        /// Answers one store call; null for a route it does not serve.
        /// </summary>
        internal string Handle(string route, string body)
        {
            var request = DispatchData.Read(body);
            JObject answer;
            lock (data.Lock)
            {
                switch (route.ToLowerInvariant())
                {
                    case "checklicense":
                    case "getworkflowinformations":
                        answer = Failure(401, string.Format("The store refuses the licence '{0}'.", (string)request["License"]));
                        break;
                    case "checkworkflowupdate":
                        answer = CheckWorkflowUpdate(request);
                        break;
                    case "checkupdate":
                        answer = CheckUpdate(request);
                        break;
                    case "getremoteconfiguration":
                        answer = GetRemoteConfiguration(request);
                        break;
                    default:
                        return null;
                }
            }
            return DispatchData.Write(answer);
        }

        private bool IsCustomer(JObject request) => string.Equals((string)request["License"], data.CustomerCode, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// The workflows the store holds: each file of its directory and sub-directories (a newer revision
        /// is placed as REV/Workflow.xml), newest first, by the name and revision its root element carries
        /// (Workflow Nom, IdRevision).
        /// </summary>
        private (string File, string Name, int Revision)[] Workflows()
        {
            if (!Directory.Exists(storeDirectory))
                return Array.Empty<(string, string, int)>();
            return Directory.GetFiles(storeDirectory, "*.xml", SearchOption.AllDirectories).Select(path =>
            {
                var root = XDocument.Load(path).Root;
                return (Path.GetRelativePath(storeDirectory, path).Replace('\\', '/'), (string)root.Attribute("Nom"), (int?)root.Attribute("IdRevision") ?? 0);
            }).OrderByDescending(w => w.Item3).ToArray();
        }

        private JObject CheckWorkflowUpdate(JObject request)
        {
            if (!IsCustomer(request))
                return Failure(401, string.Format("Unknown licence '{0}'.", (string)request["License"]));
            var name = (string)request["WorkflowName"];
            var workflow = Workflows().FirstOrDefault(w => string.Equals(w.Name, name, StringComparison.OrdinalIgnoreCase));
            if (workflow.File == null)
                return Failure(420, string.Format("The store holds no workflow named '{0}'.", name));
            var newer = workflow.Revision > ((int?)request["WorkflowRevisionId"] ?? 0);
            return Success(new JObject
            {
                ["WorkflowFileList"] = newer ? new JArray("Workflows/" + workflow.File) : new JArray(),
                ["NewWorkflowRevisionNumber"] = workflow.Revision,
                ["NewWorkflowName"] = workflow.Name,
            });
        }

        /// <summary>
        /// The application version the store offers, against the one the device runs.
        /// </summary>
        private JObject CheckUpdate(JObject request)
        {
            var application = data.Store["Application"] as JObject ?? new JObject();
            var offered = (int?)application["VersionId"] ?? 0;
            int.TryParse((string)request["VersionCode"], out var running);
            return Success(new JObject
            {
                ["ListFilesVersion"] = offered > running ? (JArray)(application["Files"] ?? new JArray()).DeepClone() : new JArray(),
                ["NewVersionId"] = offered,
                ["NewVersionCode"] = application["VersionCode"],
            });
        }

        private JObject GetRemoteConfiguration(JObject request)
        {
            if (!IsCustomer(request))
                return Failure(401, string.Format("Unknown licence '{0}'.", (string)request["License"]));
            return Success(new JObject { ["ConfigurationParameters"] = (data.Store["RemoteOptions"] ?? new JArray()).DeepClone() });
        }

        internal IResult WorkflowFile(string file)
        {
            var workflow = Workflows().FirstOrDefault(w => string.Equals(w.File, file, StringComparison.OrdinalIgnoreCase));
            if (workflow.File == null)
                return Results.NotFound();
            // Handed out packed, as the engine reads a workflow file (base64 of its GZip-compressed
            // XML): its loader strips every '-' from plain text, which the XML namespaces carry.
            using (var packed = new MemoryStream())
            {
                using (var gzip = new GZipStream(packed, CompressionLevel.Optimal, true))
                {
                    var xml = File.ReadAllBytes(Path.Combine(storeDirectory, workflow.File));
                    gzip.Write(xml, 0, xml.Length);
                }
                return Results.Text(Convert.ToBase64String(packed.ToArray()), "text/plain");
            }
        }

        /// <summary>
        /// The geolocation push: the positions each device sent are kept, in order.
        /// </summary>
        internal string PushPositions(string path, string body)
        {
            if (!(path ?? string.Empty).TrimEnd('/').EndsWith(PositionPushRoute, StringComparison.OrdinalIgnoreCase))
                return null;
            var request = DispatchData.Read(body);
            var positions = request["ListGeoData"] as JArray ?? new JArray();
            lock (data.Lock)
            {
                foreach (JObject position in positions)
                    data.Positions.Add(position);
                return DispatchData.Write(new JObject { ["Succeed"] = true, ["Count"] = data.Positions.Count });
            }
        }
    }
}
