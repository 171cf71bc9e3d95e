using TorreRix.Engine.API.DispatchOrderer.Addresses.Countries;

namespace TorreRix.Engine.ViewModels.DispatchOrderer
{
    /// <summary>
    /// Classe CountryViewModel.
    /// </summary>
    public sealed class CountryViewModel : ViewModelBase, IViewModelConverter<CountryViewModel>
    {
        public CountryViewModel()
        {
        }

        /// <summary>
        /// A CountryV1Dto created without values, as CityViewModel does for a missing country,
        /// gives null Code and Label. ToString then returns an empty string.
        /// </summary>
        public CountryViewModel(CountryV1Dto country)
        {
            // The code is the fallback display text when there is no label.
            Code = country.Code;
            Label = country.Label;
        }

        /// <summary>
        /// Obtient ou définit le code du pays.
        /// </summary>
        /// <value>
        /// Le code du pays.
        /// </value>
        public string Code
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le libellé du pays.
        /// </summary>
        /// <value>
        /// Le libellé du pays.
        /// </value>
        public string Label
        {
            get;
            set;
        }

        /// <summary>
        /// Convertit le modèle d'un pays en modèle de vue.
        /// </summary>
        /// <param name="toConvert">Le modèle du pays à convertir.</param>
        /// <param name="workflowContext">Contexte de workflow courant.</param>
        /// <returns>
        /// Le modèle de vue du pays converti.
        /// </returns>
        public CountryViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext) =>
            new CountryViewModel((CountryV1Dto)toConvert);

        /// <summary>
        /// Retourne le libellé ou le code du pays.
        /// </summary>
        /// <returns>
        /// Le libellé ou le code du pays.
        /// </returns>
        public override string ToString() =>
            Label ?? Code ?? string.Empty;
    }
}
