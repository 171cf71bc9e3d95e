/*
 * Wraps a single Label string for a customer tag, which the setter stores unchanged, null
 * included.
 */
using System.Xml.Serialization;


using TorreRix.Engine.API.Dispatch;
using TorreRix.Engine.API.Referential;
using TorreRix.Engine.API.Subject;

namespace TorreRix.Engine.API.DispatchMobile
{
	public class CustomerTag
	{
		private string label;

		public string Label
		{
			get
			{
				return label;
			}
			set
			{
				label = value;
			}
		}
	}
}
