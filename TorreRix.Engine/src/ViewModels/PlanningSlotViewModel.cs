using TorreRix.Engine.Enums.Controls;
using TorreRix.Engine.ExtensionMethods;
using TorreRix.Engine.Tools;
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;

namespace TorreRix.Engine.ViewModels
{
	/// <summary>
	/// Classe pour le contrôle 'PlanningSlotControlled'
	/// </summary>
	[XmlInclude(typeof(PlanningSlotStatusEnum))]
	public sealed class PlanningSlotViewModel : ViewModelBase
	{
        /// <summary>
        /// Date et heure de début en UTC
        /// </summary>
        public DateTime FromUtc { get; set; }

		/// <summary>
		/// Date et heure de fin en UTC
		/// </summary>
		public DateTime ToUtc { get; set; }

		/// <summary>
		/// Libellé de l'entrée dans le crénau
		/// </summary>
		public string Label { get; set; }

        /// <summary>
        /// Cached after the first read of Id, so the engine's generator is called at most once per
        /// instance; reading Id needs an active engine or a running manager, otherwise
        /// CreateWorkflowContext throws.
        /// </summary>
        private int? id;

        /// <summary>
        /// Identifiant unique de l'entrée
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public int Id => id ?? (id = CreateWorkflowContext().Engine.GetTestScenario().NextNumber()).Value;

		/// <summary>
		/// Couleur du libellé en ARGB
		/// </summary>
		public int TextColor { get; set; } = -1;

		/// <summary>
		/// Couleur du fond en ARGB
		/// </summary>
		public int BackgroundColor { get; set; } = -1;

		/// <summary>
		/// Statut de la ligne
		/// </summary>
		internal PlanningSlotStatusEnum Status { get; set; }

		/// <summary>
		/// Valeur
		/// </summary>
		internal string Value { get; set; }

		/// <summary>
		/// Object qui décrit la ressource
		/// </summary>
		[XmlIgnore]
		[JsonIgnore]
		internal object Object { get; set; }

		/// <summary>
		/// Le type de l'object 
		/// </summary>
		[JsonIgnore]
		[XmlIgnore]
		internal string ObjectKind => Object == null ? null : ReflectionExtensions.GetRuntimeType(Object).Name;

		/// <summary>
		/// Date et heure de début dans le fuseau locale sous forme de string
		/// </summary>
		[XmlIgnore]
		[JsonIgnore]
		internal string FromLocalFormattedDateString => FromUtc.UtcToLocal(CreateWorkflowContext()).ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo);

		/// <summary>
		/// Date et heure de fin dans le fuseau locale sous forme de string
		/// </summary>
		[XmlIgnore]
		[JsonIgnore]
		internal string ToLocalFormattedDateString => ToUtc.UtcToLocal(CreateWorkflowContext()).ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo);
	}
}
