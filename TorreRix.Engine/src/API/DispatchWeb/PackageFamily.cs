/*
 * Names a package family by code and label, plus an accumulation flag.
 */
namespace TorreRix.Engine.API.DispatchWeb
{
	public class PackageFamily
	{
		public string Code { get; set; }

		public string Label { get; set; }

		public bool AllowPackageFamilyAccumulation { get; set; }
	}
}
