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
	}
}
