using System.Collections.Generic;

namespace TorreRix.Engine.ViewModels
{
    public sealed partial class DataTableRowViewModel
    {
        /// <summary>
        /// One cell per column of the query result row, in the row's order: the column name and its
        /// value.
        /// </summary>
        internal DataTableRowViewModel(Dictionary<string, object> row, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            Cells = new List<DataTableCellViewModel>();
            foreach (var column in row)
                Cells.Add(new DataTableCellViewModel { ColumnName = column.Key, Value = column.Value });
            SetViewModelsFlags(workflowContext, Cells, this);
        }
    }
}
