/*
 * Clears a local cache of the kind given by Type by handing the workflow context to a handler
 * picked from a static table keyed by API destination. RunCore resolves the destination from this
 * action and the context, calls the matching handler and returns its response unchanged. Validate
 * stops the action before it runs when no clear type was chosen or when it is flagged as a
 * background job.
 */
namespace TorreRix.Engine.Actions
{
	using System;
	using System.Collections.Generic;
	using TorreRix.Engine.Core.Messages;
	using TorreRix.Engine.Enums;
	using TorreRix.Engine.Core;
	using TorreRix.Engine.Core.Interfaces;
	using System.ComponentModel;
	using System.Xml.Serialization;
	
	[XmlInclude(typeof(TorreRix.Engine.Enums.LocalCacheTypeEnum))]
	[XmlRoot("ClearLocalCache", Namespace="", IsNullable=false)]
	public sealed class ClearLocalCache : ProcessAction, IApiDestinationHolder, IExecutableAction
	{
		#region Fields
		private TorreRix.Engine.Enums.LocalCacheTypeEnum _Type;
		private RequestApiDestinationEnum _Api;
		#endregion // Fields
		
		#region Constructors
		/// <summary>
		/// Both properties start at their unset values; for Api this matches the DefaultValue
		/// attribute, so the serializer leaves it out until another destination is chosen.
		/// </summary>
		public ClearLocalCache()
		{
			this.Api = RequestApiDestinationEnum.NotSet;
			this.Type = TorreRix.Engine.Enums.LocalCacheTypeEnum.NonDefini;
		}
		#endregion // Constructors
		
		#region Apis
		/// <summary>
		/// Three destinations have a handler; any other resolved value, NotSet included, fails in
		/// RunCore.
		/// </summary>
		private static readonly Dictionary<RequestApiDestinationEnum, CacheClearHandler> _Apis = new Dictionary<RequestApiDestinationEnum, CacheClearHandler>
		{
				{ RequestApiDestinationEnum.DispatchWeb, ShipmentCache.ClearLocalCache },
				{ RequestApiDestinationEnum.DispatchMobile, MissionCleanup.ClearLocalCache },
				{ RequestApiDestinationEnum.DispatchUser, UserCacheClearer.ClearLocalCache },
		};

		private delegate IWorkflowResponse CacheClearHandler(WorkflowContext context, TorreRix.Engine.Enums.LocalCacheTypeEnum clearType);
		#endregion // Apis
		
		#region Methods
		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			var api = ApiDestinationResolver.GetApiDestination(this, context);

			// An unmapped destination throws NotSupportedException carrying the enum name instead
			// of returning a failed response.
			if (!_Apis.ContainsKey(api))
			{
				throw new NotSupportedException(api.ToString());
			}

			return _Apis[api](context, this.Type);
		}
		#endregion // Methods
		
		#region Other internal methods
		internal override IWorkflowResponse Validate(WorkflowContext context)
		{
			// NonDefini is the constructor's default, so a Type never set in the XML fails here.
			if (this.Type == TorreRix.Engine.Enums.LocalCacheTypeEnum.NonDefini)
			{
				return new WorkflowResponse
				{
					Succeeded = false,
					UserFriendlyErrorMessage = "Le type de suppression du cache ne peut être vide.",
				};
			}

			if (this.BackgroundJob)
			{
				return new WorkflowResponse
				{
					Succeeded = false,
					UserFriendlyErrorMessage = "La suppression du cache ne peut s'exécuter en arrière-plan."
				};
			}

			return base.Validate(context);
		}
		#endregion // Other internal methods
		
		#region Properties
		[XmlAttribute()]
		public TorreRix.Engine.Enums.LocalCacheTypeEnum Type
		{
			get
			{
				return this._Type;
			}

			set
			{
				this._Type = value;
			}
		}

		[XmlAttribute]
		[DefaultValue(RequestApiDestinationEnum.NotSet)]
		public RequestApiDestinationEnum Api
		{
			get
			{
				return this._Api;
			}

			set
			{
				this._Api = value;
			}
		}
		#endregion // Properties
	}
}
