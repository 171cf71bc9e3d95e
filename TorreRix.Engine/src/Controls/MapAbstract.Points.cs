using System.Collections.Generic;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.ViewModels.Map;

namespace TorreRix.Engine.Controls
{
	public abstract partial class MapAbstract
	{
		/// <summary>
		/// The points of the transport IdOt names (tags replaced; its id in the driver's cache), as
		/// AffichageDesPassages selects them; none when it is not cached.
		/// </summary>
		private List<MapPointViewModel> GetGeolocViewModelByIdOt(WorkflowContext workflowContext)
		{
			int? id = WorkflowEngine.ReplaceTagsInternal(workflowContext, IdOt, DataSource).ParseNullableInt32(false, workflowContext);
			var missions = MobileDispatchHelpers.GetDriverContext(workflowContext)?.Cache?.Ordres;
			if (!id.HasValue || missions == null || !missions.ContainsKey(id.Value) || missions[id.Value] == null)
			{
				return new List<MapPointViewModel>();
			}
			return ConvertMissionPointsToGeolocViewModelList(missions[id.Value]);
		}
	}
}
