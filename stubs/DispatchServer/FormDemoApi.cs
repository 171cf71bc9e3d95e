// Stand-in of a plain web service that a workflow's HttpRequest action calls (the sample workflow's "Form demo"): not the
// product's server.
//   POST /FormDemo/Echo   answers the text it was sent, as text
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace DispatchServer
{
    public static class FormDemoApi
    {
        public static void Map(WebApplication app)
        {
            app.MapPost("/FormDemo/Echo", async (HttpRequest request) =>
            {
                using (var reader = new StreamReader(request.Body))
                    return Results.Text(await reader.ReadToEndAsync(), "text/plain");
            });
        }
    }
}
