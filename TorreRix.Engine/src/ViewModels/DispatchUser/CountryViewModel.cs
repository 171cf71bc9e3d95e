/*
 * Copies a country DTO's code and label into a view model. ConvertToViewModel casts an untyped
 * object to CountryV1Dto and ignores the workflow context.
 */
using TorreRix.Engine.API.DispatchUser.Addresses.Countries;
using TorreRix.Shared;

namespace TorreRix.Engine.ViewModels.DispatchUser
{
    public sealed class CountryViewModel : ViewModelBase, IViewModelConverter<CountryViewModel>
    {
        public CountryViewModel()
        {
        }

        public CountryViewModel(CountryV1Dto country)
        {
            this.Code = country.Code;
            this.Label = country.Label;
        }
        
        public string Code { get; set; }
        
        public string Label { get; set; }

        public CountryViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            return new CountryViewModel((CountryV1Dto)toConvert);
        }

        public override string ToString()
        {
            // Falls back from Label to Code to an empty string, so a country with a null Label and
            // Code "FR" shows "FR".
            return Label ?? Code ?? string.Empty;
        }
    }
}
