// Stand-in of the Dispatch servers, for running the app on this machine: not the product's server.
// One ASP.NET Core program on 127.0.0.1 (start it with --urls http://127.0.0.1:5080) serving
//   POST /DispatchMobile/{route}   the DispatchMobile calls of the driver (route = the DTO's name, as the engine's DispatchApiRoutes gives it)
//   POST /DispatchStore/{route}    the DispatchStore calls (workflow and application updates, remote options; the licence check always refuses)
//   POST /DispatchStore/SendLogs, SendOperationCache  the log uploads (multipart, DispatchStoreLogs.cs)
//   GET  /DispatchStore/Workflows/{file}  a workflow file the store hands out (packed: base64 of the GZip of its XML)
//   POST /DispatchGeoloc/.../dispatchlegacygeolocation/geodevice/position/put  the geolocation push
//   POST /DispatchGeoloc/.../geodevice/{isregistred|register|replace}, POST /DrarenoMaps/{route}  devices and maps (DispatchGeoApi)
//   POST /FormDemo/Echo    a plain web service for the workflow's HttpRequest (FormDemoApi.cs)
// Its data lives in memory, seeded from seed.json beside it (or --seed PATH).
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace DispatchServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            var seedPath = builder.Configuration["seed"] ?? Path.Combine(AppContext.BaseDirectory, "seed.json");
            var storeDirectory = builder.Configuration["store"] ?? Path.Combine(AppContext.BaseDirectory, "store");
            var data = DispatchData.Load(seedPath);
            var mobile = new DispatchMobileApi(data);
            var store = new DispatchStoreApi(data, storeDirectory);
            var geo = new DispatchGeoApi(data);

            var app = builder.Build();
            app.MapPost("/DispatchMobile/{route}", (string route, HttpRequest request) => Answer(request, body => mobile.Handle(route, body, request)));
            app.MapGet("/DispatchMobile/{route}", (string route, HttpRequest request) => mobile.Report(route, request));
            app.MapPost("/DispatchStore/{route}", (string route, HttpRequest request) => Answer(request, body => store.Handle(route, body)));
            var logs = new DispatchStoreLogs(data);
            app.MapPost("/DispatchStore/{route:regex(^(SendLogs|SendOperationCache)$)}", (string route, HttpRequest request) => logs.Receive(route, request));
            app.MapGet("/DispatchStore/Workflows/{**file}", (string file) => store.WorkflowFile(file));
            app.MapPost("/DispatchGeoloc/{**path}", (string path, HttpRequest request) => Answer(request, body => store.PushPositions(path, body) ?? geo.Device(path, body)));
            app.MapPost("/DrarenoMaps/{route}", (string route, HttpRequest request) => Answer(request, body => geo.Handle(route, body)));
            FormDemoApi.Map(app);
            app.Run();
        }

        /// <summary>
        /// Reads the JSON body, lets the handler answer it, and writes the answer as JSON the way the
        /// engine reads it (Newtonsoft, Microsoft dates). A handler that answers null knows no such call.
        /// </summary>
        private static async Task<IResult> Answer(HttpRequest request, Func<string, string> handler)
        {
            string body;
            using (var reader = new StreamReader(request.Body))
                body = await reader.ReadToEndAsync();
            string answer;
            try
            {
                answer = handler(body);
            }
            catch (Newtonsoft.Json.JsonException e)
            {
                return Results.BadRequest(e.Message);
            }
            return answer == null ? Results.NotFound() : Results.Content(answer, "application/json");
        }
    }
}
