using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.ViewModels.Mutualized;

namespace TorreRix.Engine.Controls.DispatchMobile
{
	public abstract partial class LocationPickerAbstract
	{
		/// <summary>
		/// The picked place: an address, or only the coordinates while its address is unknown.
		/// </summary>
		public sealed class ViewModel : MutualizedAddressViewModel
		{
			public ViewModel()
			{
			}

			internal ViewModel(Address address, WorkflowContext workflowContext)
				: base(address, workflowContext)
			{
			}
		}
	}
}
