/*
 * Holds one package of a dispatch as plain data: count, weight and its unit, dimensions, codes, a
 * tracking code and reference entries, with no logic or checks of its own. XmlSerializer maps each
 * public read/write property to a child element of the same name.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorreRix.Engine.API.DispatchWeb
{
	[XmlRoot("Package", Namespace = "TorreRix.Engine.API.DispatchWeb")]
	public class Package
	{
		public string Name { get; set; }

		public int NumberOfPackage { get; set; }

		public double PackageWeight { get; set; }

		public string PackageWeightUnit { get; set; }

		public string Reference { get; set; }

		public string Barcode { get; set; }

		public double Length { get; set; }

		public double Width { get; set; }

		public double Height { get; set; }

		public string PackageCode { get; set; }

		public string PackageFamilly { get; set; }

		public int InternalPackageId { get; set; }

		public string CurrentTrackingCode { get; set; }

		/// <summary>
		/// Nullable, so an unset nature stays distinct from an id of zero.
		/// </summary>
		public int? PackageNatureId { get; set; }

		public double PackageTotalWeight { get; set; }

		/// <summary>
		/// Not initialized here, so a new Package has null lists until a caller assigns them.
		/// </summary>
		public List<UnitQuantity> PackageUnitsByQuantity { get; set; }

		public string MeasurementUnit { get; set; }

		public List<PackageReference> PackageReferences { get; set; }

		public bool IsAtLeastOnePackageReferenceMandatory { get; set; }
	}
}
