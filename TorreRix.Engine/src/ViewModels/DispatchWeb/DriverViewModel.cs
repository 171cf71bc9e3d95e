/*
 * Copies a driver's code, name and three phone numbers from a DriverCache into a view model and
 * passes the workflow context to the base class. The converter method lets a caller holding only
 * an Object build the view model, and the parameterless constructor leaves every property null.
 */
using TorreRix.Engine.API.DispatchMobileWeb;
using TorreRix.Engine.Context.API.DispatchWeb;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Extensions;
using TorreRix.Engine.Core.Repositories;
using Newtonsoft.Json;
using System;
using TorreRix.Engine.Core.Business;

namespace TorreRix.Engine.ViewModels.DispatchWeb
{
	public sealed class DriverViewModel
		: ViewModelBase
		, IViewModelConverter<DriverViewModel>
	{
		public DriverViewModel()
		{
		}

		internal DriverViewModel(DriverCache driverCache, WorkflowContext workflowContext)
			: base(workflowContext)
		{
			Code = driverCache.Code;
			Label = driverCache.Name;
			PhoneNumber1 = driverCache.PhoneNumber1;
			PhoneNumber2 = driverCache.PhoneNumber2;
			PhoneNumber3 = driverCache.PhoneNumber3;
		}

		public DriverViewModel ConvertToViewModel
		(
			Object toConvert,
			WorkflowContext workflowContext
		)
		{
			// A non-DriverCache input throws InvalidCastException here, while a null input passes
			// the cast and then throws NullReferenceException when the constructor reads Code.
			return new DriverViewModel((DriverCache)toConvert, workflowContext);
		}

		public String Code { get; set; }
		public String Label { get; set; }

		public String PhoneNumber1 { get; set; }

		public String PhoneNumber2 { get; set; }

		public String PhoneNumber3 { get; set; }
	}
}
