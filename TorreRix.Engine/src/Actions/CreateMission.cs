/*
 * Creates a mission by running a SendOperations action with the CreerMission operation and this
 * action's attributes copied onto it. A successful, user-cancelled or network-failed send is
 * returned unchanged; any other failure is handed, with this instance, to the creation handler for
 * the resolved API destination, whose response becomes the result.
 */
namespace TorreRix.Engine.Actions
{
	using System.Collections.Generic;
	using TorreRix.Engine.Core.Interfaces;
	using System.ComponentModel;
	using System.Xml.Serialization;
	
	[XmlRoot("CreateMission", Namespace="", IsNullable=false)]
	public sealed class CreateMission : ProcessAction, IApiDestinationHolder, IWaitScreenAction
	{
		#region Fields
		private string _OnMissionWithoutDuration;
		private bool _AutoWaitScreen;
		private RequestApiDestinationEnum _Api;
		#endregion // Fields
		
		#region Constructors
		/// <summary>
		/// Defaults match the DefaultValue attributes, so XML leaving them out gives the same
		/// action as the constructor.
		/// </summary>
		public CreateMission()
		{
			this.AutoWaitScreen = true;
			this.Api = RequestApiDestinationEnum.NotSet;
		}
		#endregion // Constructors
		
		#region Apis
		/// <summary>
		/// Only two destinations are mapped; DispatchUser or NotSet resolved on the failure path
		/// throws NotSupportedException.
		/// </summary>
		private static readonly Dictionary<RequestApiDestinationEnum, MissionCreationHandler> _Apis = new Dictionary<RequestApiDestinationEnum, MissionCreationHandler>
		{
				{ RequestApiDestinationEnum.DispatchWeb, WebMissionCreator.CreateMission },
				{ RequestApiDestinationEnum.DispatchMobile, MobileMissionCreator.CreateMission },
		};

		private delegate IWorkflowResponse MissionCreationHandler(WorkflowContext context, IWorkflowResponse sendOperationResponse, CreateMission instructionSource);
		#endregion // Apis
		
		#region Other internal methods
		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			var sendOperations = new SendOperations
			{
				AutoWaitScreen = this.AutoWaitScreen,
				SpecificAction = ActionARealiserEnum.CreerMission,
			};

			CopyProcessActionAttributes(this, sendOperations, true);
			var response = sendOperations.Do(context);

			// The destination is resolved only on this path, so an unmapped destination goes
			// unnoticed while sends succeed.
			if (!response.Succeeded && !response.CanceledByUser && !response.IsNetworkError)
			{
				var api = ApiDestinationResolver.GetApiDestination(this, context);

				if (!_Apis.ContainsKey(api))
				{
					throw new System.NotSupportedException(api.ToString());
				}

				return _Apis[api](context, response, this);
			}

			return response;
		}
		#endregion // Other internal methods
		
		#region Properties
		[XmlAttribute]
		public string OnMissionWithoutDuration
		{
			get
			{
				return this._OnMissionWithoutDuration;
			}

			set
			{
				this._OnMissionWithoutDuration = value;
			}
		}

		[XmlAttribute(), DefaultValue(true)]
		public bool AutoWaitScreen
		{
			get
			{
				return this._AutoWaitScreen;
			}

			set
			{
				this._AutoWaitScreen = value;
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
