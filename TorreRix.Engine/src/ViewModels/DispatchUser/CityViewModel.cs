/*
 * Builds a city view model from a city DTO and wraps the nested country in its own
 * CountryViewModel. It then hands both view models, with the workflow context, to
 * SetViewModelFlags. ConvertToViewModel is the untyped entry point and forwards the context into
 * that constructor.
 */
using TorreRix.Shared;

namespace TorreRix.Engine.ViewModels.DispatchUser
{
    public sealed class CityViewModel : ViewModelBase, IViewModelConverter<CityViewModel>
    {
        /// <summary>
        /// Leaves Country null, unlike the DTO constructor, which always sets it.
        /// </summary>
        public CityViewModel()
        {
        }

        public CityViewModel(API.DispatchUser.Addresses.Cities.CityV1Dto city, WorkflowContext workflowContext)
        {
            this.Id = city.Id;
            this.Name = city.Name;
            this.PostCode = city.PostCode;
            this.AgencyCode = city.AgencyCode;
            this.SectorCode = city.SectorCode;
            this.OperationZoneCode = city.OperationZoneCode;
            
            // Country is never null after this constructor, because a missing DTO country becomes
            // a CountryViewModel built from a fresh CountryV1Dto. It must be assigned before the
            // next call, which receives it.
            this.Country = city.Country != null ? new CountryViewModel(city.Country) : new CountryViewModel(new API.DispatchUser.Addresses.Countries.CountryV1Dto());
            
            // Indique le WorkflowContext au view model Country.
            SetViewModelFlags(workflowContext, this.Country, this);
        }

        public int Id { get; set; }
        
        public string Name { get; set; }
        
        public string PostCode { get; set; }

        public string AgencyCode { get; set; }

        public string SectorCode { get; set; }
        
        public string OperationZoneCode { get; set; }

        public CountryViewModel Country { get; set; }

        public CityViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            return new CityViewModel((API.DispatchUser.Addresses.Cities.CityV1Dto)toConvert, workflowContext);
        }

        public override string ToString()
        {
            return Name ?? string.Empty;
        }
    }
}
