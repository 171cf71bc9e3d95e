using System.Collections.Generic;
using TorreRix.Engine.API.DispatchWeb.Request;
using TorreRix.Engine.API.DispatchWeb.Response;
using TorreRix.Engine.Actions.DispatchWeb;
using TorreRix.Engine.Core.Interfaces;
using OrdererCities = TorreRix.Engine.API.DispatchOrderer.Addresses.Cities;
using OrdererCountries = TorreRix.Engine.API.DispatchOrderer.Addresses.Countries;
using UserCities = TorreRix.Engine.API.DispatchUser.Addresses.Cities;
using UserCountries = TorreRix.Engine.API.DispatchUser.Addresses.Countries;

namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// DownloadCities on each server: the action's filters (tags replaced) in the server's city DTO
    /// (DispatchWeb: CityRequest), the answer's cities become the iterator's view models.
    /// </summary>
    internal static class OrdererCityHandlers
    {
        internal static IWorkflowResponse Download(WorkflowContext context, DownloadCities action)
        {
            var filter = new OrdererCities.CityV1Dto
            {
                Name = WorkflowEngine.ReplaceTagsInternal(context, action.LabelFilter, action.DataSource),
                PostCode = WorkflowEngine.ReplaceTagsInternal(context, action.ZipCodeFilter, action.DataSource),
                AgencyCode = WorkflowEngine.ReplaceTagsInternal(context, action.AgencyCode, action.DataSource),
                Country = new OrdererCountries.CountryV1Dto { Code = WorkflowEngine.ReplaceTagsInternal(context, action.CountryCode, action.DataSource) }
            };
            var response = DispatchApiRoutes.Send<List<OrdererCities.CityV1Dto>>(RequestApiDestinationEnum.DispatchOrderer, filter, filter.GetType(), action.AutoWaitScreen, context);
            return response.Succeeded ? ViewModelFactories.OnDownloadSucceeded<OrdererCities.CityV1Dto, ViewModels.DispatchOrderer.CityViewModel>(action, response.Data, context) : response;
        }
    }

    internal static class UserCityHandlers
    {
        internal static IWorkflowResponse Download(WorkflowContext context, DownloadCities action)
        {
            var filter = new UserCities.CityV1Dto
            {
                Name = WorkflowEngine.ReplaceTagsInternal(context, action.LabelFilter, action.DataSource),
                PostCode = WorkflowEngine.ReplaceTagsInternal(context, action.ZipCodeFilter, action.DataSource),
                AgencyCode = WorkflowEngine.ReplaceTagsInternal(context, action.AgencyCode, action.DataSource),
                Country = new UserCountries.CountryV1Dto { Code = WorkflowEngine.ReplaceTagsInternal(context, action.CountryCode, action.DataSource) }
            };
            var response = DispatchApiRoutes.Send<List<UserCities.CityV1Dto>>(RequestApiDestinationEnum.DispatchUser, filter, filter.GetType(), action.AutoWaitScreen, context);
            return response.Succeeded ? ViewModelFactories.OnDownloadSucceeded<UserCities.CityV1Dto, ViewModels.DispatchUser.CityViewModel>(action, response.Data, context) : response;
        }
    }

    internal static class WebCityHandlers
    {
        internal static IWorkflowResponse Download(WorkflowContext context, DownloadCities action)
        {
            var request = new CityRequest
            {
                Prefix = WorkflowEngine.ReplaceTagsInternal(context, action.LabelFilter, action.DataSource),
                Agency = WorkflowEngine.ReplaceTagsInternal(context, action.AgencyCode, action.DataSource),
                Country = WorkflowEngine.ReplaceTagsInternal(context, action.CountryCode, action.DataSource)
            };
            var response = DispatchWebRequests.Send<CityResponse>(request, action.AutoWaitScreen, context);
            return response.Succeeded ? ViewModelFactories.OnDownloadSucceeded<API.DispatchWeb.City, ViewModels.DispatchWeb.CityViewModel>(action, response.Data?.CityList, context) : response;
        }
    }

    /// <summary>
    /// DownloadCountries on each server: code and label filters in the server's country DTO.
    /// </summary>
    internal static class OrdererCountryHandlers
    {
        internal static IWorkflowResponse Download(WorkflowContext context, DownloadCountries action)
        {
            var filter = new OrdererCountries.CountryV1Dto
            {
                Code = WorkflowEngine.ReplaceTagsInternal(context, action.CodeFilter, action.DataSource),
                Label = WorkflowEngine.ReplaceTagsInternal(context, action.LabelFilter, action.DataSource)
            };
            var response = DispatchApiRoutes.Send<List<OrdererCountries.CountryV1Dto>>(RequestApiDestinationEnum.DispatchOrderer, filter, filter.GetType(), action.AutoWaitScreen, context);
            return response.Succeeded ? ViewModelFactories.OnDownloadSucceeded<OrdererCountries.CountryV1Dto, ViewModels.DispatchOrderer.CountryViewModel>(action, response.Data, context) : response;
        }
    }

    internal static class UserCountryHandlers
    {
        internal static IWorkflowResponse Download(WorkflowContext context, DownloadCountries action)
        {
            var filter = new UserCountries.CountryV1Dto
            {
                Code = WorkflowEngine.ReplaceTagsInternal(context, action.CodeFilter, action.DataSource),
                Label = WorkflowEngine.ReplaceTagsInternal(context, action.LabelFilter, action.DataSource)
            };
            var response = DispatchApiRoutes.Send<List<UserCountries.CountryV1Dto>>(RequestApiDestinationEnum.DispatchUser, filter, filter.GetType(), action.AutoWaitScreen, context);
            return response.Succeeded ? ViewModelFactories.OnDownloadSucceeded<UserCountries.CountryV1Dto, ViewModels.DispatchUser.CountryViewModel>(action, response.Data, context) : response;
        }
    }
}
