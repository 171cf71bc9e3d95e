/*
 * Fetches map tile images and tile overlays from a tile cache service through a single
 * TileGateway. Each public method passes the gateway a factory that builds a GET call, and wraps
 * the gateway's result in a workflow response. Both calls take their base URL from TileGateway,
 * send the current screen id as websiteid along with the tile size, and use a timeout of 60.
 */
namespace TorreRix.Engine.Controllers.API.DrarenoMaps
{
    using System.Globalization;

    using TorreRix.Engine.Core;
    using TorreRix.Engine.Core.Interfaces;

    public class DrarenoMapsController
    {

        /// <summary>
        /// One gateway per controller instance, shared by the tile and overlay requests.
        /// </summary>
        private readonly TileGateway apiRequest = new TileGateway();

        public DrarenoMapsController()
        {
        }

        public IWorkflowResponse<byte[]> GetTile(int x, int y, int z, FlowNumeric tileWidth, FlowNumeric tileHeight, WorkflowContext workflowContext)
        {
            // The request is built inside the lambda, so it is created only when the gateway runs
            // it.
            var data = this.apiRequest.Execute(() =>
            {
                return GetDrarenoMapsCacheTileRequest(x, y, z, tileWidth, tileHeight, workflowContext);
            }, workflowContext);

            return new WorkflowResponse<byte[]>(data);
        }

        private static RequestDispatcher.WebServiceCall GetDrarenoMapsCacheTileRequest(int x, int y, int z, FlowNumeric tileWidth, FlowNumeric tileHeight, WorkflowContext workflowContext)
        {
            var request = new RequestDispatcher.WebServiceCall();

            request.SetUrl(TileGateway.GetDrarenoMapsCacheTileUrl(workflowContext));
            request.SetMethod("GET");
            // Invariant culture keeps the numbers free of locale group separators; x=3, y=5, z=7
            // gives "/3/5/7.png", in x/y/z order.
            request.SetPath(string.Format(CultureInfo.InvariantCulture, "/{0}/{1}/{2}.png", x, y, z));
            request.SetQueryString(string.Format(CultureInfo.InvariantCulture, "?websiteid={0}&tilewidth={1}&tileheight={2}", workflowContext.Engine.GetCurrentScreenId(), tileWidth, tileHeight));
            request.SetTimeout(60);

            return request;
        }

        private static RequestDispatcher.WebServiceCall GetDrarenoMapsCacheTileOverlayRequest(string bbox, FlowNumeric tileWidth, FlowNumeric tileHeight, WorkflowContext workflowContext)
        {
            var request = new RequestDispatcher.WebServiceCall();

            request.SetUrl(TileGateway.GetDrarenoMapsCacheTileUrl(workflowContext));
            request.SetMethod("GET");
            request.SetPath("/Overlay");

            // The bbox string is put into the query as given, after the same websiteid and tile
            // size values used for single tiles.
            request.SetQueryString(string.Format(CultureInfo.InvariantCulture, "?websiteid={0}&tilewidth={1}&tileheight={2}&bbox={3}", workflowContext.Engine.GetCurrentScreenId(), tileWidth, tileHeight, bbox));
            request.SetTimeout(60);

            return request;
        }

        /// <summary>
        /// Uses the same gateway pattern as GetTile but asks for a bool result instead of image
        /// bytes.
        /// </summary>
        public IWorkflowResponse<bool> GetTileOverlay(string bbox, FlowNumeric tileWidth, FlowNumeric tileHeight, string fileName, WorkflowContext workflowContext)
        {
            var data = this.apiRequest.Execute(() =>
            {
                return GetDrarenoMapsCacheTileOverlayRequest(bbox, tileWidth, tileHeight, workflowContext);
            }, workflowContext);

            return new WorkflowResponse<bool>(data);
        }
    }
}
