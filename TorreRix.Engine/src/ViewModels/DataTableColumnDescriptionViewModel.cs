using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Core;
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine.ViewModels;

namespace TorreRix.Engine.ViewModels
{
    /// <summary>
    /// Column description.
    /// </summary>
    public sealed class DataTableColumnDescriptionViewModel : ViewModelBase, IViewModelConverter<DataTableColumnDescriptionViewModel>
    {
        /// <summary>
        /// The name of the column.
        /// </summary>
        private string _name;

        /// <summary>
        /// Gets or sets Name
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// The header text of the column
        /// </summary>
        private string _headerText;

        /// <summary>
        /// Gets or sets HeaderText
        /// </summary>
        public string HeaderText
        {
            get { return _headerText; }
            set { _headerText = value; }
        }

        /// <summary>
        /// Gets or sets the field of the column.
        /// </summary>
        private string _field;

        /// <summary>
        /// Gets or sets Field
        /// </summary>
        public string Field
        {
            get { return _field; }
            set { _field = value; }
        }

        /// <summary>
        /// The width that the column should have.
        /// </summary>
        private FlowNumeric _width;

        /// <summary>
        /// Gets or sets Width
        /// </summary>
        public FlowNumeric Width
		{
			get { return _width; }
			set { _width = value; }
		}

        /// <summary>
        /// Indicates if the column is sortable.
        /// </summary>
        private FlowBoolean _sortable;

        /// <summary>
        /// Gets or sets Sortable
        /// </summary>
        public FlowBoolean Sortable
        {
            get { return _sortable; }
            set { _sortable = value; }
        }

        public DataTableColumnDescriptionViewModel()
        {
        }

        /// <summary>
        /// Construct a new <see cref="DataTableColumnDescriptionViewModel"/>.
        /// </summary>
        /// <param name="dispatchWebColumn"></param>
        /// <param name="workflowContext"></param>
        public DataTableColumnDescriptionViewModel(CustomMissionsViewColumnDescription dispatchWebColumn, WorkflowContext workflowContext) : base(workflowContext)
        {
            // Every field is copied straight from the source column; a null dispatchWebColumn
            // throws NullReferenceException here.
            Name = dispatchWebColumn.Name;
            HeaderText = dispatchWebColumn.HeaderText;
            Field = dispatchWebColumn.Field;
            Width = dispatchWebColumn.Width;
            Sortable = dispatchWebColumn.Sortable;
        }

        /// <summary>
        /// Convert to view model
        /// </summary>
        /// <param name="toConvert">Object to convert</param>
        /// <param name="workflowContext">Workflow context</param>
        /// <returns>View model</returns>
        public DataTableColumnDescriptionViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            // Only a CustomMissionsViewColumnDescription can be converted; the instance this is
            // called on is not used, and any other type, including null, throws
            // NotSupportedException.
            if (toConvert is CustomMissionsViewColumnDescription result)
            {
                return new DataTableColumnDescriptionViewModel(result, workflowContext);
            }

            throw new System.NotSupportedException();
        }
    }
}
