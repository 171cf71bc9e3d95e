using System.Xml.Serialization;

namespace TorreRix.Engine.API.DispatchWeb.Response
{
	/// <summary>
	/// Réponse à la demande de GetBestShuttleSchedule
	/// </summary>
	internal class GetBestShuttleScheduleResponse : ResponseType
	{
	/// <summary>
	/// Créneau le plus rapide pour effectuer la prestation
	/// </summary>
	public ShuttleSchedule ShuttleSchedule { get; set; }
	}
}
