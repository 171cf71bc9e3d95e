/*
 * Copies a service's code, label, comment and customer code into a view model, where the customer
 * code appears as SpecificToCustomerCode. The converter method casts an untyped object to Service
 * and calls the internal constructor with the workflow context.
 */
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Context.API.DispatchWeb;
using System;


namespace TorreRix.Engine.ViewModels.DispatchWeb
{
	public sealed class ServiceViewModel
		: ViewModelBase
		, IViewModelConverter<ServiceViewModel>
	{
		public ServiceViewModel()
		{
		}

		internal ServiceViewModel(Service service, WorkflowContext parameters)
			: base(parameters)
		{
			Code = service.ServiceCode;
			Label = service.Label;
			Comment = service.Comment;
			SpecificToCustomerCode = service.CustomerCode;
		}

		public ServiceViewModel ConvertToViewModel
		(
			Object toConvert,
			WorkflowContext workflowContext
		)
		{
			return new ServiceViewModel((Service)toConvert, workflowContext);
		}

		public String Code { get; set; }
		public String Label { get; set; }
		public String Comment { get; set; }
		public String SpecificToCustomerCode { get; set; }
	}
}
