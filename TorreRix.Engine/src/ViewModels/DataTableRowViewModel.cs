using TorreRix.Engine.API.DispatchWeb;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine.ViewModels;

namespace TorreRix.Engine.ViewModels
{
    /// <summary>
    /// Represents a row that will be contained in a <see cref="DataTableViewModel"/>.
    /// </summary>
    public sealed partial class DataTableRowViewModel : ViewModelBase, IViewModelConverter<DataTableRowViewModel>
    {
        /// <summary>
        /// The list of cells for this row.
        /// </summary>
        private List<DataTableCellViewModel> _cells;

        /// <summary>
        /// Gets or sets Cells
        /// </summary>
        public List<DataTableCellViewModel> Cells
		{
			get { return _cells; }
			set { _cells = value; }
		}

        /// <summary>
        /// Construct a new <see cref="DataTableRowViewModel"/>.
        /// </summary>
        public DataTableRowViewModel() : base()
        {
            // Starts with an empty list so callers can add cells without a null check.
            Cells = new List<DataTableCellViewModel>();
        }

        /// <summary>
        /// Convert to view model
        /// </summary>
        /// <param name="toConvert">Object to convert</param>
        /// <param name="workflowContext">Workflow context</param>
        /// <returns>View model</returns>
        public DataTableRowViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            // Only a Dictionary<string, object> is accepted; other types and null throw
            // NotSupportedException.
            if (toConvert is Dictionary<string, object> result)
            {
                return new DataTableRowViewModel(result, workflowContext);
            }

            throw new System.NotSupportedException();
        }
    }
}
