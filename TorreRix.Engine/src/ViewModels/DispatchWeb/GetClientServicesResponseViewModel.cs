using System.Collections.Generic;
using TorreRix.Engine.API.DispatchWeb.Response;

namespace TorreRix.Engine.ViewModels.DispatchWeb
{
    /// <summary>
    /// The services a customer may order (GetClientService reply), one ServiceViewModel each.
    /// </summary>
    public sealed class GetClientServicesResponseViewModel : ViewModelBase, IViewModelConverter<GetClientServicesResponseViewModel>
    {
        public GetClientServicesResponseViewModel()
        {
            Services = new List<ServiceViewModel>();
        }

        internal GetClientServicesResponseViewModel(GetClientServiceResponse response, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            Services = ToViewModels<API.DispatchWeb.Service, ServiceViewModel>(response.ServiceList ?? new List<API.DispatchWeb.Service>(), this, workflowContext);
        }

        public GetClientServicesResponseViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            return new GetClientServicesResponseViewModel((GetClientServiceResponse)toConvert, workflowContext);
        }

        public List<ServiceViewModel> Services { get; set; }
    }
}
