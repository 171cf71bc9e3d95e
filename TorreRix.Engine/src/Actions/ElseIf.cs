/*
 * Declares the else-if branch: matching and child handling come from TextMatcher, and this type
 * only fixes Condition to SinonSi, a value kept out of XML and JSON output.
 */
using TorreRix.Engine.Actions;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Expressions;
using TorreRix.Engine.Interfaces.Actions;
using TorreRix.Engine.Interfaces.Controls;

namespace TorreRix.Engine.Actions
{
	[System.Xml.Serialization.XmlRootAttribute("ElseIf", Namespace="", IsNullable=false)]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CompareMode))]
	public sealed class ElseIf : TextMatcher
	{
		[System.Xml.Serialization.XmlIgnore]
		[Newtonsoft.Json.JsonIgnore]
		public override ConditionEnum Condition { get { return ConditionEnum.SinonSi; } }
	}
}
