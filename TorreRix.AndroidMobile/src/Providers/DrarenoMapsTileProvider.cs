using System;
using Android.Gms.Maps.Model;
using TorreRix.Engine;
using TorreRix.Engine.Controllers.API.DrarenoMaps;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.AndroidMobile.Providers
{
    /// <summary>
    /// Tiles of the map control when its cartography provider is DrarenoMaps: each tile the map
    /// asks for is fetched through the engine's DrarenoMaps tile service.
    /// </summary>
    internal class DrarenoMapsTileProvider : Java.Lang.Object, ITileProvider
    {
        private const int TileSize = 256;

        private readonly WorkflowEngine engine;
        private readonly DrarenoMapsController controller = new DrarenoMapsController();

        public DrarenoMapsTileProvider(WorkflowEngine engine)
        {
            this.engine = engine ?? throw new ArgumentNullException(nameof(engine));
        }

        /// <summary>
        /// A tile that cannot be fetched is logged and null is returned: the map shows none there.
        /// </summary>
        public Tile GetTile(int x, int y, int zoom)
        {
            var workflowContext = engine.CreateWorkflowContext();
            var response = controller.GetTile(x, y, zoom, (FlowNumeric)TileSize, (FlowNumeric)TileSize, workflowContext);
            if (!response.Succeeded || response.Data == null)
            {
                response.LogAsError(workflowContext);
                return null;
            }

            return new Tile(TileSize, TileSize, response.Data);
        }
    }
}
