/*
 * Builds a view model for one customer favorite address from its version-1 DTO by copying the id
 * and wrapping the nested address in an AddressViewModel. ConvertToViewModel is the generic entry
 * point: it casts an untyped object to that DTO and hands it to the DTO constructor.
 */
using TorreRix.Engine.API.DispatchUser.Addresses;
using TorreRix.Engine.Core;

namespace TorreRix.Engine.ViewModels.DispatchUser
{
    public sealed class DispatchCustomerFavoriteAddressViewModel : ViewModelBase, IViewModelConverter<DispatchCustomerFavoriteAddressViewModel>
    {
        public int CustomerFavoriteAddressId { get; set; }
        public AddressViewModel Address { get; set; }

        public DispatchCustomerFavoriteAddressViewModel()
        {
        }

        public DispatchCustomerFavoriteAddressViewModel(CustomerFavoriteAddressV1Dto customerFavoriteAddressV1Dto, WorkflowContext workflowContext)
        {
            CustomerFavoriteAddressId = customerFavoriteAddressV1Dto.CustomerFavoriteAddressId;

            Address = new AddressViewModel(customerFavoriteAddressV1Dto.Address);
            // This runs only after Address is assigned, because the new address view model is
            // passed in together with this instance.
            SetViewModelFlags(workflowContext, Address, this);
        }

        public DispatchCustomerFavoriteAddressViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            return new DispatchCustomerFavoriteAddressViewModel((CustomerFavoriteAddressV1Dto)toConvert, workflowContext);
        }
    }
}
