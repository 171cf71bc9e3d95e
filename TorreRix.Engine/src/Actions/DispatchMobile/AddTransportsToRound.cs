/*
 * Adds the selected transports to a round on the server, then stores the round id on each local
 * transport. RunCore loads the missions from TransportIds and returns early if that load fails or
 * is empty. It then parses the tag-replaced RoundId to an integer and sends the request with the
 * missions' InternalMissionID values. Local data changes only after the server call succeeds.
 */
namespace TorreRix.Engine.Actions.DispatchMobile
{
	using TorreRix.Engine.API.DispatchMobile;
	using TorreRix.Engine.Core.Messages;
	using TorreRix.Engine.Core;
	using TorreRix.Engine.Core.Interfaces;
	using TorreRix.Engine.Exceptions;
	using TorreRix.Engine.Forms;
	using TorreRix.Engine.Hooks;
	using System.ComponentModel;
	using System.Xml.Serialization;
	using TorreRix.Engine.API.DispatchMobile.Request;
	using TorreRix.Engine.Core.ExtensionMethods;
	
	/// <summary>
	/// Step definition holding the round and transport identifiers to add. The wait screen is off
	/// by default, unlike mission creation.
	/// </summary>
	[XmlRoot("AddTransportsToRound", Namespace="", IsNullable=false)]
	public sealed class AddTransportsToRound : ProcessAction, ITransportSelector
	{
		#region Fields
		private bool _AutoWaitScreen;
		private string _RoundId;
		private string _TransportIds;
		#endregion // Fields
		
		#region Properties
		[DefaultValue(false), XmlAttribute()]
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
		public string RoundId
		{
			get
			{
				return this._RoundId;
			}

			set
			{
				this._RoundId = value;
			}
		}

		[XmlAttribute]
		public string TransportIds
		{
			get
			{
				return this._TransportIds;
			}

			set
			{
				this._TransportIds = value;
			}
		}
		#endregion // Properties

		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			var res = MissionLoader.GetMissions(this, this.TransportIds, context);
			if (!res.Succeeded || res.Data.IsCollectionNullOrEmpty())
			{
				return res;
			}

			// RoundId goes through tag replacement and then ParsingTools.ParseInt32. The parsed
			// value kept in the request is reused in the loop below, so the server and the local
			// transports hold the same id.
			var request = new AddTransportsToRoundRequest
			{
				RoundId = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, this.RoundId, this.DataSource), true, context),
				TransportIds = res.Data.SafeConvertAll(x => x.InternalMissionID)
			};
			var wfr = MobileDispatchHelpers.SendRequest(request, this.AutoWaitScreen, context);
			if (!wfr.Succeeded)
			{
				return wfr;
			}

			foreach (var trsp in res.Data)
			{
				// Only RoundId changes here; each transport's Linehaul is left as it was.
				trsp.RoundId = request.RoundId;
			}

			return new WorkflowResponse { Succeeded = true };
		}
	}
}
