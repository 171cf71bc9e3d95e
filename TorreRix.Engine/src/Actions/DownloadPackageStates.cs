/*
 * Declares an XML-mapped workflow action that downloads package states through a handler picked by
 * API destination. RunCore resolves the destination from this action and the context, finds the
 * handler in a static table keyed by destination, and passes it only the context and the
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
	[System.Xml.Serialization.XmlRootAttribute("DownloadPackageStates", Namespace="", IsNullable=false)]
	public sealed class DownloadPackageStates : ProcessAction, IApiDestinationHolder, IWaitScreenAction
	{
		private bool _autoWaitScreen;
		private RequestApiDestinationEnum _api;
		
		private delegate IWorkflowResponse PackageStatesHandler(WorkflowContext context, bool autoWaitScreenIsEnabled);
		/// <summary>
		/// Shared by all instances; destinations other than DispatchQuai and DispatchMobile have no
		/// handler here.
		/// </summary>
		private static Dictionary<RequestApiDestinationEnum, PackageStatesHandler> _realisers = new Dictionary<RequestApiDestinationEnum, PackageStatesHandler>
			{
				{ RequestApiDestinationEnum.DispatchQuai, QuaiPackageImplementation.DownloadPackageStates },
				{ RequestApiDestinationEnum.DispatchMobile, MobilePackageImplementation.DownloadPackageStates },
			};
		
		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			RequestApiDestinationEnum destination = ApiDestinationResolver.GetApiDestination(this, context);
			// An unmapped destination throws; for example, a resolved DispatchOrderer gives
			// NotSupportedException("DispatchOrderer") instead of a failed response.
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
		
		public DownloadPackageStates()
		{
			// Keeps Api equal to its DefaultValue, so XmlSerializer omits the attribute until it
			// is set.
			Api = RequestApiDestinationEnum.NotSet;
		}
	}
}
