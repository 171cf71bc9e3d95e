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
	
	/// <summary>
	/// Step definition holding the linehaul and transport identifiers to add. Unlike
	/// CloseApplication and CreateMission, the wait screen is off by default.
	/// </summary>
	[XmlRoot("AddTransportsToLinehaul", Namespace="", IsNullable=false)]
	public sealed class AddTransportsToLinehaul : ProcessAction, ITransportSelector
	{
		#region Fields
		private bool _AutoWaitScreen;
		private string _LinehaulId;
		private string _TransportIds;
		#endregion // Fields
		
		#region Properties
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
	}
}
