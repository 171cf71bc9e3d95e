using System.Collections.Generic;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Interfaces.DispatchMobile;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchMobile;

namespace TorreRix.Engine.Controls.DispatchMobile
{
	public abstract partial class AddressListBoxAbstract
	{
		/// <summary>
		/// The addresses of the transports and tracked points the current frame works on (its
		/// entities), each once.
		/// </summary>
		private List<ViewModel> GetCurrentCircuitAddressesSet(WorkflowContext workflowContext)
		{
			List<Address> addresses = new List<Address>();
			if (workflowContext.GetCurrentFrame()?.GetEntities() is IDispatchMobileEntities entity)
				GetHandledAddressesInEntity(entity, addresses);

			var viewModels = addresses.SafeConvertAll(item => new ViewModel(item, this.AfficherTotalColisTraite, workflowContext));
			ViewModelBase.SetViewModelsFlags(workflowContext, viewModels, this.DataSource);

			return viewModels;
		}

		/// <summary>
		/// One address of the list, with its handled-package count when the control shows it.
		/// </summary>
		public sealed class ViewModel : AddressSummaryViewModel
		{
			internal ViewModel(Address address, bool displayHandledPackageCount, WorkflowContext workflowContext)
				: base(address, displayHandledPackageCount, workflowContext)
			{
			}
		}
	}
}
