/*
 * Finds the action's API destination through ApiDestinationResolver and passes the current frame's
 * entities to the strategy registered for that destination. Only DispatchWeb and DispatchMobile
 * have a strategy. Any other resolved value, NotSet included, throws NotSupportedException. Each
 * strategy receives this action, so it can read the XML-attribute options declared here.
 */
using System;
using System.Collections.Generic;
using TorreRix.Engine.Core.Interfaces;
using System.Xml.Serialization;
using System.ComponentModel;

namespace TorreRix.Engine.Actions
{
	[XmlRoot(Namespace = "", IsNullable = false)]
	public sealed class SearchPackageEntities : ProcessAction, IEntitySearchAction, IApiDestinationHolder
	{
		/// <summary>
		/// Sets the same NotSet value the field initializer already holds.
		/// </summary>
		public SearchPackageEntities()
		{
			Api = RequestApiDestinationEnum.NotSet;
		}

		/// <summary>
		/// RunCore does not read this directly; it passes the whole action to
		/// ApiDestinationResolver.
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

		/// <summary>
		/// The action instance is the first argument, so each strategy reads these settings from it
		/// rather than from separate parameters.
		/// </summary>
		private delegate IWorkflowResponse SearchPackageEntitiesStrategy(SearchPackageEntities process, IEntities packageEntities, WorkflowContext workflowContext);

		/// <summary>
		/// A static table shared by all instances; it maps two destinations.
		/// </summary>
		private static readonly Dictionary<RequestApiDestinationEnum, SearchPackageEntitiesStrategy> _DispatchStrategies =
			new Dictionary<RequestApiDestinationEnum, SearchPackageEntitiesStrategy>
			{
				{ RequestApiDestinationEnum.DispatchWeb, SendMobileAssistWebDispatchPackageRequests.Execute },
				{ RequestApiDestinationEnum.DispatchMobile, SendMobileAssistDispatchPackageRequests.Execute },
			};

		internal override IWorkflowResponse RunCore(WorkflowContext workflowContext)
		{
			var resolvedApi = ApiDestinationResolver.GetApiDestination(this, workflowContext);

			return DispatchSearch(resolvedApi, workflowContext.GetCurrentFrame().GetEntities(), workflowContext);
		}

		/// <summary>
		/// Takes an already resolved destination and entity set, so it can run without RunCore's
		/// resolution step.
		/// </summary>
		internal IWorkflowResponse DispatchSearch(RequestApiDestinationEnum resolvedApi, IEntities packageEntities, WorkflowContext workflowContext)
		{
			// The exception message is the enum name of the unsupported destination.
			if (!_DispatchStrategies.ContainsKey(resolvedApi))
				throw new NotSupportedException(resolvedApi.ToString());

			return _DispatchStrategies[resolvedApi](this, packageEntities, workflowContext);
		}
	}
}
