/*
 * Holds the XML-serialized settings of a workflow template: a context filter flag, a minimum
 * recalculation delay in seconds, a prestation-type restriction and a delay action, with no logic
 * beyond constructor defaults.
 */
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.NeutralObject;
using TorreRix.Engine.Workflows;
using TorreRix.Engine.WorkflowMapper;

namespace TorreRix.Engine.Templates.DispatchMobile
{
	[XmlType("TemplateDistancier", Namespace = "")]
	public class TemplateDistancier : WorkflowTemplateAbstract
	{
		/// <summary>
		/// XmlSerializer runs this constructor before applying attributes, so omitted ones keep
		/// these values: 1800 seconds, which is 30 minutes, and no context filtering.
		/// </summary>
		public TemplateDistancier()
		{
			DelaiMinimumRecalculEnSecondes = 1800;
			FiltrerSuivantContexte = false;
		}
		
		[XmlAttribute()]
		public bool FiltrerSuivantContexte{ get; set; }
		[XmlAttribute()]
		public int DelaiMinimumRecalculEnSecondes{ get; set; }
		[XmlAttribute()]
		public string UniquementTypePrestation{ get; set; }
		[XmlAttribute()]
		public string ActionRetard{ get; set; }
	}
}
