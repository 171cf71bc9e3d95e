/*
 * Pairs a package type's integer Id with its Name; no constructor assigns them, so an unset Id
 * reads 0 and an unset Name reads null.
 */
using System.Xml.Serialization;


using TorreRix.Engine.API.Dispatch;
using TorreRix.Engine.API.Referential;
using TorreRix.Engine.API.Subject;

namespace TorreRix.Engine.API.DispatchMobile
{
	public class CustomerPackageType
	{
		private int id;
		private string name;

		public int Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
	}
}
