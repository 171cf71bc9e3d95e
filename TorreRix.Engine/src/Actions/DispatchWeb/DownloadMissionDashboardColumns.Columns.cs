using System.Collections.Generic;
using TorreRix.Engine.API.DispatchWeb;

namespace TorreRix.Engine.Actions.DispatchWeb
{
    public sealed partial class DownloadMissionDashboardColumns
    {
        /// <summary>
        /// The columns become the orderer's planning columns of that type, which the iterator
        /// sources ColonnesPlanningTransports(EnApprobation) read.
        /// </summary>
        private void GenerateVariablesParSelectColumns(WorkflowContext context, List<CustomMissionsViewColumnDescription> columns)
        {
            var orderer = context.Engine.GetLocalizationService().GetCurrentApiServer(RequestApiDestinationEnum.DispatchWeb) as OrdererContext;
            if (orderer == null)
            {
                return;
            }

            if (TypePlanning == PlanningTypeEnum.MissionsEnAttenteAprobation)
            {
                orderer.PendingApprovalPlanningColumns = columns;
            }
            else
            {
                orderer.DefaultPlanningColumns = columns;
            }
        }
    }
}
