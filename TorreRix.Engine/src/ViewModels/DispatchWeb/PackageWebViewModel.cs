/*
 * Describes a package for the web dispatch view, with its identity, barcode, quantity, type,
 * references, unit values and dimensions with their unit. The converter method casts an untyped
 * object to Package and builds the view model from it and the workflow context.
 */
using System;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Context.API.DispatchWeb;
using TorreRix.Engine.Core;

namespace TorreRix.Engine.ViewModels.DispatchWeb
{
	public sealed partial class PackageWebViewModel
		: ViewModelBase
		, IViewModelConverter<PackageWebViewModel>
	{
		public PackageWebViewModel ConvertToViewModel
		(
			Object toConvert,
			WorkflowContext workflowContext
		)
		{
			// An input that is not a Package throws InvalidCastException at this cast.
			return new PackageWebViewModel((Package)toConvert, workflowContext);
		}

		public Int32 Id { get; set; }

		public String Barcode { get; set; }

		public FlowNumeric Quantity { get; set; }

		public String Code { get; set; }

		public String FamilyCode { get; set; }

		public Int32 TypeId { get; set; }

		public String TypeCode { get; set; }

		public List<PackageReferenceViewModel> References { get; set; }

		public List<TorreRix.Engine.ViewModels.DispatchMobileWeb.PackageUnitSizesViewModel> UnitValues { get; set; }

		public FlowNumeric Length { get; set; }

		public FlowNumeric Width { get; set; }

		public FlowNumeric Height { get; set; }

		public String SizeUnit { get; set; }
	}
}
