using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.ViewModels.DispatchMobile;

namespace TorreRix.Engine.Controls.DispatchMobile
{
	public abstract partial class AddressListBoxAbstract
	{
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
