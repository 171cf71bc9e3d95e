using System.Xml.Serialization;
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchWeb.Response
{
	/// <summary>
	/// Réponse générée par GetCustomMissionsViewProfile
	/// </summary>
	internal class CustomMissionsViewProfileResponse : ResponseType
	{
        /// <summary>
        /// Colonnes disponibles
        /// </summary>
        public List<CustomMissionsViewColumnDescription> Columns { get; set; }
	}
}
