/*
 * Runs the same destination-based dispatch as the package search, but maps DispatchWeb and
 * DispatchMobile to transport request senders. ApiDestinationResolver picks the destination from
 * this action, and the current frame's entities go to the matching strategy. A destination with no
 * entry throws NotSupportedException. Unlike the package search, this class has no constructor and
 * relies only on the field initializer for Api.
 */
using System;
using System.Collections.Generic;
using TorreRix.Engine.Core.Interfaces;
using System.Xml.Serialization;
using System.ComponentModel;

namespace TorreRix.Engine.Actions
{
	[XmlRoot(Namespace = "", IsNullable = false)]
	public sealed class SearchTransportEntities : ProcessAction, IEntitySearchAction, IApiDestinationHolder
	{
		/// <summary>
		/// RunCore passes the whole action to ApiDestinationResolver rather than using this value
		/// directly.
		/// </summary>
		private RequestApiDestinationEnum _Api = RequestApiDestinationEnum.NotSet;
		[XmlAttribute(), DefaultValue(RequestApiDestinationEnum.NotSet)]
		public RequestApiDestinationEnum Api
		{
			get
			{
				return _Api;
			}
			set
			{
				_Api = value;
			}
		}

		private bool _UseContext = false;
		[XmlAttribute(), DefaultValue(false)]
		public bool UseContext
		{
			get
			{
				return _UseContext;
			}
			set
			{
				_UseContext = value;
			}
		}

		private bool _DisableTransportStateFilter = false;
		[XmlAttribute(), DefaultValue(false)]
		public bool DisableTransportStateFilter
		{
			get
			{
				return _DisableTransportStateFilter;
			}
			set
			{
				_DisableTransportStateFilter = value;
			}
		}

		private bool _UnsafeSearchUsingAddressesInsideBarcode = false;
		[XmlAttribute(), DefaultValue(false)]
		public bool UnsafeSearchUsingAddressesInsideBarcode
		{
			get
			{
				return _UnsafeSearchUsingAddressesInsideBarcode;
			}
			set
			{
				_UnsafeSearchUsingAddressesInsideBarcode = value;
			}
		}

		/// <summary>
		/// The delegate name matches the package search's, but its first parameter is this class.
		/// </summary>
		private delegate IWorkflowResponse SearchPackageEntitiesStrategy(SearchTransportEntities process, IEntities packageEntities, WorkflowContext workflowContext);

		/// <summary>
		/// Static and shared by all instances; only these two destinations resolve to a strategy.
		/// </summary>
		private static readonly Dictionary<RequestApiDestinationEnum, SearchPackageEntitiesStrategy> _DispatchStrategies =
			new Dictionary<RequestApiDestinationEnum, SearchPackageEntitiesStrategy>
			{
				{ RequestApiDestinationEnum.DispatchWeb, SendMobileAssistWebDispatchRequests.Execute },
				{ RequestApiDestinationEnum.DispatchMobile, SendMobileAssistDispatchJsonRequests.Execute },
			};

		internal override IWorkflowResponse RunCore(WorkflowContext workflowContext)
		{
			var resolvedApi = ApiDestinationResolver.GetApiDestination(this, workflowContext);

			return DispatchSearch(resolvedApi, workflowContext.GetCurrentFrame().GetEntities(), workflowContext);
		}

		/// <summary>
		/// Callable with a destination and entities that are already resolved, which skips
		/// RunCore's resolver.
		/// </summary>
		internal IWorkflowResponse DispatchSearch(RequestApiDestinationEnum resolvedApi, IEntities packageEntities, WorkflowContext workflowContext)
		{
			// NotSet, or any value not mapped above, throws, with the enum name as the message.
			if (!_DispatchStrategies.ContainsKey(resolvedApi))
				throw new NotSupportedException(resolvedApi.ToString());

			return _DispatchStrategies[resolvedApi](this, packageEntities, workflowContext);
		}
	}
}
