// Stand-in of the DispatchStore's log uploads (not the product's server): the app posts its logs (SendLogs) and its pending
// operations (SendOperationCache) as multipart/form-data, one part (named "logs"); the store keeps each upload it got.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace DispatchServer
{
    internal sealed class DispatchStoreLogs
    {
        private readonly DispatchData data;

        /// <summary>The uploads received: route, time and text of the parts (a .zip part: the text of its files).</summary>
        internal readonly List<JObject> Uploads = new List<JObject>();

        internal DispatchStoreLogs(DispatchData data)
        {
            this.data = data;
        }

        /// <summary>
        /// Keeps the text of the upload's parts; a request that is not multipart, or has no part, is refused.
        /// </summary>
        internal async Task<IResult> Receive(string route, HttpRequest request)
        {
            if (!request.HasFormContentType)
                return Results.BadRequest("A multipart/form-data upload is expected.");
            var form = await request.ReadFormAsync();
            if (form.Files.Count == 0 && form.Count == 0)
                return Results.BadRequest("The upload has no part.");
            var text = string.Empty;
            foreach (var file in form.Files)
            {
                var bytes = new MemoryStream();
                await file.CopyToAsync(bytes);
                text += file.FileName != null && file.FileName.EndsWith(".zip", StringComparison.OrdinalIgnoreCase) ? Unzip(bytes) : Encoding.UTF8.GetString(bytes.ToArray());
            }
            foreach (var field in form)
                text += field.Value.ToString();
            lock (data.Lock)
                Uploads.Add(new JObject { ["Route"] = route, ["Received"] = DispatchData.Now(), ["Text"] = text });
            Console.WriteLine("{0}: kept {1} characters, {2} lines", route, text.Length, text.Split('\n').Length);
            return Results.Content(DispatchData.Write(new JObject { ["Success"] = true, ["Status"] = 200, ["ErrorList"] = new JArray() }), "application/json");
        }

        /// <summary>The text of every file of a log archive, each after its name.</summary>
        private static string Unzip(MemoryStream bytes)
        {
            bytes.Position = 0;
            var text = new StringBuilder();
            using (var archive = new ZipArchive(bytes, ZipArchiveMode.Read))
                foreach (var entry in archive.Entries)
                    using (var reader = new StreamReader(entry.Open()))
                        text.Append("== ").AppendLine(entry.FullName).Append(reader.ReadToEnd());
            return text.ToString();
        }
    }
}
