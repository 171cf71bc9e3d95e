/*
 * Flattens a PackageReference into a view model that holds its value, position, label and three
 * flow flags, and passes the workflow context to the base class. The converter method casts an
 * untyped object and calls the same constructor.
 */
using System;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Context.API.DispatchWeb;
using TorreRix.Engine.Core;

namespace TorreRix.Engine.ViewModels.DispatchWeb
{
	public sealed class PackageReferenceViewModel
		: ViewModelBase
		, IViewModelConverter<PackageReferenceViewModel>
	{
		public PackageReferenceViewModel()
		{
		}

		public PackageReferenceViewModel(PackageReference reference, WorkflowContext parameters)
			: base(parameters)
		{
			Value = reference.Value;
			Index = reference.Index;
			Label = reference.Label;
			IsMandatory = reference.IsMandatory;
			IsWebVisible = reference.IsWebVisible;
			// The flag is inverted: a reference that forces a choice from its values reports free
			// entry as not allowed, and a reference that does not force one reports it as allowed.
			IsFreeEntryAllowed = !reference.IsValueChoiceForced;
		}

		public PackageReferenceViewModel ConvertToViewModel
		(
			Object toConvert,
			WorkflowContext workflowContext
		)
		{
			return new PackageReferenceViewModel((PackageReference)toConvert, workflowContext);
		}

		public String Value { get; set; }

		public Int32 Index { get; set; }

		public String Label { get; set; }

		public FlowBoolean IsMandatory { get; set; }

		public FlowBoolean IsWebVisible { get; set; }

		public FlowBoolean IsFreeEntryAllowed { get; set; }
	}
}
