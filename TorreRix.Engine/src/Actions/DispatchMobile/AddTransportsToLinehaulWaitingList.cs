/*
 * Adds the selected transports to a linehaul waiting list on the server, then marks each one as
 * waiting in local data. RunCore loads the missions named by TransportIds through MissionLoader
 * and stops early if that load fails or finds nothing. Otherwise it builds the request from the
 * tag-replaced AgencyCode and each mission's InternalMissionID, and sends it through
 * MobileDispatchHelpers. Local transports are updated only after the server call succeeds.
 */
namespace TorreRix.Engine.Actions.DispatchMobile
{
	using TorreRix.Engine.API.DispatchMobile;
	using TorreRix.Engine.Core.Messages;
	using TorreRix.Engine.Core.Interfaces;
	using TorreRix.Engine.Exceptions;
	using TorreRix.Engine.Forms;
	using TorreRix.Engine.Hooks;
	using System.ComponentModel;
	using System.Xml.Serialization;
	using TorreRix.Engine.API.DispatchMobile.Request;
	using TorreRix.Engine.Core.ExtensionMethods;
	
	/// <summary>
	/// Step definition holding the agency code and transport identifiers for the linehaul waiting
	/// list. The wait screen is off unless enabled.
	/// </summary>
	[XmlRoot("AddTransportsToLinehaulWaitingList", Namespace="", IsNullable=false)]
	public sealed class AddTransportsToLinehaulWaitingList : ProcessAction, ITransportSelector
	{
		#region Fields
		private bool _AutoWaitScreen;
		private string _AgencyCode;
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
		public string AgencyCode
		{
			get
			{
				return this._AgencyCode;
			}

			set
			{
				this._AgencyCode = value;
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
			// A failed load or an empty selection is returned as is, so no request is sent when
			// there is nothing to add.
			if (!res.Succeeded || res.Data.IsCollectionNullOrEmpty())
			{
				return res;
			}

			// AgencyCode goes through tag replacement and is sent as text; it is not parsed to an
			// integer as the linehaul and round ids are.
			var request = new AddTransportsToLinehaulWaitingListRequest
			{
				AgencyCode = WorkflowEngine.ReplaceTagsInternal(context, this.AgencyCode, this.DataSource),
				TransportIds = res.Data.SafeConvertAll(x => x.InternalMissionID)
			};
			var wfr = MobileDispatchHelpers.SendRequest(request, this.AutoWaitScreen, context);
			if (!wfr.Succeeded)
			{
				// A failed send is returned unchanged, and the local transports keep their
				// previous linehaul.
				return wfr;
			}

			// Waiting transports keep a linehaul with id 0, as RemoveTransportsFromLinehaul leaves them.
			foreach (var trsp in res.Data)
			{
				trsp.Linehaul = new Linehaul { Id = 0, Status = LinehaulTransportStatus.WaitingForLinehaul };
			}

			return new WorkflowResponse { Succeeded = true };
		}
	}
}
