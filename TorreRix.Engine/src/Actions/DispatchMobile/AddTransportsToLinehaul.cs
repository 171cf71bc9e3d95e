/*
 * Attaches selected transports to a linehaul on the mobile dispatch server, then mirrors the
 * change on the local objects. Missions named by TransportIds are loaded through MissionLoader,
 * their internal mission IDs are sent with the linehaul ID in one request, and only after the
 * server accepts do the loaded transports get a Linehaul marked as inside.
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
	
	[XmlRoot("AddTransportsToLinehaul", Namespace="", IsNullable=false)]
	public sealed class AddTransportsToLinehaul : ProcessAction, ITransportSelector
	{
		#region Fields
		private bool _AutoWaitScreen;
		private string _LinehaulId;
		private string _TransportIds;
		#endregion // Fields
		
		#region Properties
		/// <summary>
		/// Unlike CreateMission, the wait screen is off by default here, since the field keeps its
		/// default false.
		/// </summary>
		[XmlAttribute(), DefaultValue(false)]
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
		public string LinehaulId
		{
			get
			{
				return this._LinehaulId;
			}

			set
			{
				this._LinehaulId = value;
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
			// An empty selection is returned as is, so no request is sent when there is nothing to add.
			if (!res.Succeeded || res.Data.IsCollectionNullOrEmpty())
			{
				return res;
			}

			// LinehaulId has its tags replaced from the DataSource before being parsed as a 32-bit
			// integer; the same parsed value is reused for the local Linehaul objects.
			var request = new AddTransportsToLinehaulRequest
			{
				LinehaulId = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, this.LinehaulId, this.DataSource), true, context),
				TransportIds = res.Data.SafeConvertAll(x => x.InternalMissionID)
			};
			var wfr = MobileDispatchHelpers.SendRequest(request, this.AutoWaitScreen, context);
			if (!wfr.Succeeded)
			{
				return wfr;
			}

			// Local transports change only after the server accepted them into the linehaul.
			foreach (var trsp in res.Data)
			{
				trsp.Linehaul = new Linehaul { Id = request.LinehaulId, Status = LinehaulTransportStatus.InsideLinehaul };
			}

			// A fresh success response is returned, so data carried by the server response is not
			// passed on.
			return new WorkflowResponse { Succeeded = true };
		}
	}
}
