/*
 * One reference field of a package: its value, position, label, a count of values and flags for
 * mandatory, web-visible and forced-choice entry.
 */
namespace TorreRix.Engine.API.DispatchWeb
{
	public class PackageReference
	{
		public string Value
		{
			get;
			set;
		}

		public int Index
		{
			get;
			set;
		}

		public string Label
		{
			get;
			set;
		}

		public bool IsMandatory
		{
			get;
			set;
		}

		public bool IsWebVisible
		{
			get;
			set;
		}

		public bool IsValueChoiceForced
		{
			get;
			set;
		}

		public int ValuesCount
		{
			get;
			set;
		}
	}
}
