/*
 * Declares a workflow action, read from an XML element of the same name, that downloads orderer
 * addresses by handing itself to a handler chosen by API destination. RunCore asks
 * ApiDestinationResolver for the destination, looks it up in a static table of handlers and calls
 * the match with the context and this instance. The handler therefore reads the paging, sort,
 * field and event settings straight from the properties. Those settings are plain XML attributes
 * that this class stores but never interprets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Expressions;
using TorreRix.Engine.Interfaces.Actions;
using TorreRix.Engine.Interfaces.Controls;

namespace TorreRix.Engine.Actions
{
	[System.Xml.Serialization.XmlRootAttribute("DownloadOrdererAddresses", Namespace="", IsNullable=false)]
	public sealed class DownloadOrdererAddresses : ProcessAction, IAttributeBag, IDownloadDataAction, IAttributeValue, IWaitScreenAction, IApiDestinationHolder
	{
		/// <summary>
		/// With DefaultValue(false) on the matching properties, XmlSerializer writes these bool
		/// attributes only when they are true.
		/// </summary>
		private bool _autoWaitScreen;
		private bool _alsoDownloadCustomerFavoriteAddresses;
		/// <summary>
		/// Paging, sorting and field settings are kept as raw strings; this class does no parsing
		/// of them and passes them on through the action instance.
		/// </summary>
		private string _pageIndex;
		private string _maxResultsPerPage;
		private string _sort;
		private string _fieldsWithDescendingSort;
		/// <summary>
		/// The event names for a successful download and for an empty result are also passed
		/// through untouched to the chosen handler.
		/// </summary>
		private string _onDownloadSucceeded;
		private string _onNoResult;
		private bool _appendResultsOnIterator;
		private string _fields;
		private RequestApiDestinationEnum _api;
		
		/// <summary>
		/// Signature shared by both handlers in the table; unlike the package and substate actions,
		/// they receive the whole action rather than selected values.
		/// </summary>
		private delegate IWorkflowResponse OrdererRequestHandler(WorkflowContext context, DownloadOrdererAddresses action);
		/// <summary>
		/// Static and filled once when the type is initialised, so all instances share it; only the
		/// two destinations listed here are supported.
		/// </summary>
		private static Dictionary<RequestApiDestinationEnum, OrdererRequestHandler> _realisers = new Dictionary<RequestApiDestinationEnum, OrdererRequestHandler>
			{
				{ RequestApiDestinationEnum.DispatchOrderer, OrdererApiImplementation.DownloadOrdererAddresses },
				{ RequestApiDestinationEnum.DispatchWeb, WebApiImplementation.DownloadOrdererAddresses },
			};
		
		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			// The resolver receives the action itself, so the Api property read from XML is
			// available to it alongside the context.
			RequestApiDestinationEnum destination = ApiDestinationResolver.GetApiDestination(this, context);
			// An unmapped destination throws instead of returning a failed response; for example,
			// a resolved DispatchQuai gives NotSupportedException with the message "DispatchQuai".
			if (!_realisers.ContainsKey(destination))
				throw new NotSupportedException(destination.ToString());
			return _realisers[destination](context, this);
		}
		
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool AutoWaitScreen
		{
			get
			{
				return this._autoWaitScreen;
			}
			set
			{
				this._autoWaitScreen = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool AlsoDownloadCustomerFavoriteAddresses
		{
			get
			{
				return this._alsoDownloadCustomerFavoriteAddresses;
			}
			set
			{
				this._alsoDownloadCustomerFavoriteAddresses = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string PageIndex
		{
			get
			{
				return this._pageIndex;
			}
			set
			{
				this._pageIndex = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string MaxResultsPerPage
		{
			get
			{
				return this._maxResultsPerPage;
			}
			set
			{
				this._maxResultsPerPage = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Sort
		{
			get
			{
				return this._sort;
			}
			set
			{
				this._sort = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string FieldsWithDescendingSort
		{
			get
			{
				return this._fieldsWithDescendingSort;
			}
			set
			{
				this._fieldsWithDescendingSort = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string OnDownloadSucceeded
		{
			get
			{
				return this._onDownloadSucceeded;
			}
			set
			{
				this._onDownloadSucceeded = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string OnNoResult
		{
			get
			{
				return this._onNoResult;
			}
			set
			{
				this._onNoResult = value;
			}
		}
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool AppendResultsOnIterator
		{
			get
			{
				return this._appendResultsOnIterator;
			}
			set
			{
				this._appendResultsOnIterator = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Fields
		{
			get
			{
				return this._fields;
			}
			set
			{
				this._fields = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(RequestApiDestinationEnum.NotSet)]
		public RequestApiDestinationEnum Api
		{
			get
			{
				return this._api;
			}
			set
			{
				this._api = value;
			}
		}
		
		public DownloadOrdererAddresses()
		{
			// Keeps Api equal to its DefaultValue, so a new instance serialises without an Api
			// attribute until one is assigned.
			Api = RequestApiDestinationEnum.NotSet;
		}
	}
}
