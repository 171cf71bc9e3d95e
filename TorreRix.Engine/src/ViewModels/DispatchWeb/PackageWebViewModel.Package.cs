using System.Collections.Generic;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Core;
using TorreRix.Engine.ViewModels.DispatchMobileWeb;

namespace TorreRix.Engine.ViewModels.DispatchWeb
{
	public sealed partial class PackageWebViewModel
	{
		public PackageWebViewModel()
		{
		}

		/// <summary>
		/// Copies a package line of a shipment, with its references and quantities by unit.
		/// </summary>
		internal PackageWebViewModel(Package package, WorkflowContext workflowContext)
			: base(workflowContext)
		{
			Id = package.InternalPackageId;
			Barcode = package.Barcode;
			Quantity = (FlowNumeric)package.NumberOfPackage;
			Code = package.Reference;
			FamilyCode = package.PackageFamilly;
			TypeId = package.PackageNatureId.GetValueOrDefault();
			TypeCode = package.PackageCode;
			References = ToViewModels<PackageReference, PackageReferenceViewModel>(package.PackageReferences ?? new List<PackageReference>(), this, workflowContext);
			UnitValues = ToViewModels<UnitQuantity, PackageUnitSizesViewModel>(package.PackageUnitsByQuantity ?? new List<UnitQuantity>(), this, workflowContext);
			Length = (FlowNumeric)package.Length;
			Width = (FlowNumeric)package.Width;
			Height = (FlowNumeric)package.Height;
			SizeUnit = package.MeasurementUnit;
		}
	}
}
