using TorreRix.Engine.RequestAndOperation.DispatchWeb;

namespace TorreRix.Engine.Actions.DispatchWeb
{
    public sealed partial class DownloadMissions
    {
        /// <summary>
        /// The downloaded shipments become those of the current frame's DispatchWeb entities, the
        /// ones the orderer's other actions work on.
        /// </summary>
        private void ProcessShipments(DispatchWebModels.ShipmentListHolder shipments, WorkflowContext context)
        {
            var entities = context.GetCurrentFrame() == null ? null : context.GetCurrentFrame().GetEntities() as DispatchWebEntities;
            if (entities != null)
            {
                entities.Shipments = shipments.OrderedShipmentsBySearchIndex();
            }
        }

        private sealed partial class ExecutionState
        {
            /// <summary>
            /// The iterator learns the page it holds: the next one to ask for, or that it was the last.
            /// </summary>
            internal void PrepareViewModel(IDataSourceProxy proxy)
            {
                MissionPaging.Apply(proxy, Response.Data.GetRange());
            }
        }
    }

    internal static class MissionPaging
    {
        internal static void Apply(IDataSourceProxy proxy, DispatchWebModels.IntPairHolder range)
        {
            if (range == null)
            {
                return;
            }
            proxy.EndOfPaginatedViewModels = range.GetPageIndex() + 1 >= range.GetPageCount();
            proxy.NextViewModelsPageIndex = proxy.EndOfPaginatedViewModels ? (int?)null : range.GetPageIndex() + 1;
        }
    }

    public sealed partial class DownloadMissionDashboard
    {
        private sealed partial class DashboardState
        {
            internal void ConvertRow(IDataSourceProxy proxy)
            {
                MissionPaging.Apply(proxy, Response.Data.GetSearchParameters());
            }
        }
    }

    /// <summary>
    /// A sort chosen in the workflow (the business element's SortDirectionEnum value) becomes a sort
    /// column of the search; None or no value adds nothing.
    /// </summary>
    internal static class ColumnSortApplier
    {
        internal static void AjoutercolonneDeTriDynamique(PaginationState pagination, ElementMetierEnum sortElement, TorreRix.Engine.API.DispatchWeb.DispatchParametrableColumnType column, WorkflowContext context)
        {
            var frame = context.GetCurrentFrame();
            var value = frame == null ? null : frame.GetValue(context, sortElement);
            SortDirectionEnum direction;
            if (value == null || !value.Succeeded || value.Data == null || !System.Convert.ToString(value.Data, System.Globalization.CultureInfo.InvariantCulture).TryParseEnum(out direction) || direction == SortDirectionEnum.None)
            {
                return;
            }
            pagination.GetOrderColumns().Add(column.ToString());
            if (direction == SortDirectionEnum.Descendant)
            {
                pagination.GetDescendingColumns().Add(column.ToString());
            }
        }
    }
}
