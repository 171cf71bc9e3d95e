/*
 * Wraps a single DistributionModeEnum value; until Mode is set, it holds that enum's zero value.
 */
using System.Xml.Serialization;


using TorreRix.Engine.API.Dispatch;
using TorreRix.Engine.API.Referential;
using TorreRix.Engine.API.Subject;

namespace TorreRix.Engine.API.DispatchMobile
{
	public class DistributionMode
	{
		private DistributionModeEnum mode;
		public DistributionModeEnum Mode
		{
			get
			{
				return mode;
			}
			set
			{
				mode = value;
			}
		}
	}
}
