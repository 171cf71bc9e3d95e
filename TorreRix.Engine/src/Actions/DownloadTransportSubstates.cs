/*
 * Declares an XML-mapped workflow action that downloads transport substates through a handler
 * chosen by API destination. RunCore resolves the destination from this action and the context,
 * looks it up in a static handler table, and calls the handler with the context and the
 * AutoWaitScreen flag.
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
	[System.Xml.Serialization.XmlRootAttribute("DownloadTransportSubstates", Namespace="", IsNullable=false)]
	public sealed class DownloadTransportSubstates : ProcessAction, IApiDestinationHolder, IWaitScreenAction
	{
		private bool _autoWaitScreen;
		private RequestApiDestinationEnum _api;
		
		private delegate IWorkflowResponse TransportSubstatesHandler(WorkflowContext context, bool autoWaitScreenIsEnabled);
		/// <summary>
		/// Filled once and shared by every instance; only DispatchQuai and DispatchMobile map to a
		/// handler.
		/// </summary>
		private static Dictionary<RequestApiDestinationEnum, TransportSubstatesHandler> _realisers = new Dictionary<RequestApiDestinationEnum, TransportSubstatesHandler>
			{
				{ RequestApiDestinationEnum.DispatchQuai, QuaiTransportImplementation.DownloadTransportSubstates },
				{ RequestApiDestinationEnum.DispatchMobile, MobileTransportImplementation.DownloadTransportSubstates },
			};
		
		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			RequestApiDestinationEnum destination = ApiDestinationResolver.GetApiDestination(this, context);
			// Any other destination throws; for example, DispatchWeb gives
			// NotSupportedException("DispatchWeb") rather than a failed workflow response.
			if (!_realisers.ContainsKey(destination))
				throw new NotSupportedException(destination.ToString());
			return _realisers[destination](context, AutoWaitScreen);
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
		
		public DownloadTransportSubstates()
		{
			// Matches the DefaultValue on Api, so the attribute is left out of serialised XML
			// until it is assigned.
			Api = RequestApiDestinationEnum.NotSet;
		}
	}
}
