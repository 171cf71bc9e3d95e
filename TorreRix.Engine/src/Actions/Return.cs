/*
 * Chooses the value handed back to the caller by storing it as the context's extra state, then
 * resolves a fixed response. ReturnNull, ReturnEmptyCollection, ReturnDataSource and Value are
 * alternatives, and Validate allows at most one of them. When none is set, the extra state is left
 * unchanged, but the response is still resolved.
 */
using System.Collections.Generic;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using System.Xml.Serialization;
using System.ComponentModel;

namespace TorreRix.Engine.Actions
{
	[XmlRoot(Namespace = "", IsNullable = false)]
	public sealed class Return : ProcessAction, IScreenAction
	{
		private bool _ReturnDataSource = false;
		[XmlAttribute(), DefaultValue(false)]
		public bool ReturnDataSource
		{
			get
			{
				return _ReturnDataSource;
			}
			set
			{
				_ReturnDataSource = value;
			}
		}

		private bool _ReturnNull = false;
		[XmlAttribute(), DefaultValue(false)]
		public bool ReturnNull
		{
			get
			{
				return _ReturnNull;
			}
			set
			{
				_ReturnNull = value;
			}
		}

		private bool _ReturnEmptyCollection = false;
		[XmlAttribute(), DefaultValue(false)]
		public bool ReturnEmptyCollection
		{
			get
			{
				return _ReturnEmptyCollection;
			}
			set
			{
				_ReturnEmptyCollection = value;
			}
		}

		/// <summary>
		/// Read only when ReturnDataSource is true, as the path resolved against DataSource.
		/// </summary>
		private string _DataSourcePath = null;
		[XmlAttribute()]
		public string DataSourcePath
		{
			get
			{
				return _DataSourcePath;
			}
			set
			{
				_DataSourcePath = value;
			}
		}

		/// <summary>
		/// Null means the option is unset; any other string, even an empty one, counts toward
		/// Validate's limit.
		/// </summary>
		private string _Value = null;
		[XmlAttribute()]
		public string Value
		{
			get
			{
				return _Value;
			}
			set
			{
				_Value = value;
			}
		}

		internal override IWorkflowResponse RunCore(WorkflowContext workflowContext)
		{
			// Checks run in this order, so if Validate were skipped, ReturnNull would win over the
			// others. Example: with only Value set, its tags are replaced using DataSource and the
			// result is stored.
			if (ReturnNull)
				workflowContext.SetExtraState(null);
			else if (ReturnEmptyCollection)
				workflowContext.SetExtraState(new List<object>());
			else if (ReturnDataSource)
				workflowContext.SetExtraState(DelimiterTables.ResolvePath(DataSource, DataSourcePath, workflowContext));
			else if (Value != null)
				workflowContext.SetExtraState(WorkflowEngine.ReplaceTagsInternal(workflowContext, Value, DataSource));

			return WorkflowStates.ResolveResponse(StreamStateHolder.GetString(-2037957502), workflowContext);
		}

		internal override IWorkflowResponse Validate(WorkflowContext workflowContext)
		{
			var numberOfTruefulValues = 0;
			if (ReturnNull)
				numberOfTruefulValues++;
			if (ReturnDataSource)
				numberOfTruefulValues++;
			if (ReturnEmptyCollection)
				numberOfTruefulValues++;
			if (Value != null)
				numberOfTruefulValues++;

			// Example: ReturnNull and Value both set give a count of 2, which fails before the
			// base validation runs.
			if (numberOfTruefulValues > 1)
				return new WorkflowResponse { Succeeded = (FlowBoolean)false, UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037957455) };

			return base.Validate(workflowContext);
		}
	}
}
