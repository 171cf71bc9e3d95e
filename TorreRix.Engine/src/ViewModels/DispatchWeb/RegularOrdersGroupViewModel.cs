/*
 * Copies a regular orders group's id, code, Libelle and default-group flag into a view model and
 * passes the workflow context to the base class. The internal constructor does the copying, the
 * converter method casts an untyped object and hands it to that constructor, and the public
 * parameterless constructor keeps the default values.
 */
using System;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Context.API.DispatchWeb;

namespace TorreRix.Engine.ViewModels.DispatchWeb
{
	public sealed class RegularOrdersGroupViewModel
		: ViewModelBase
		, IViewModelConverter<RegularOrdersGroupViewModel>
	{
		public RegularOrdersGroupViewModel()
		{
		}

		internal RegularOrdersGroupViewModel(RegularOrdersGroup regularOrdersGroup, WorkflowContext parameters)
			: base(parameters)
		{
			Id = regularOrdersGroup.Id;
			Code = regularOrdersGroup.Code;
			Libelle = regularOrdersGroup.Libelle;
			IsDefaultGroup = regularOrdersGroup.IsDefaultGroup;
		}
		public RegularOrdersGroupViewModel ConvertToViewModel
		(
			Object toConvert,
			WorkflowContext workflowContext
		)
		{
			return new RegularOrdersGroupViewModel((RegularOrdersGroup)toConvert, workflowContext);
		}

		public Int32 Id { get; set; }
		public String Code { get; set; }
		public String Libelle { get; set; }
		public Boolean IsDefaultGroup { get; set; }
	}
}
