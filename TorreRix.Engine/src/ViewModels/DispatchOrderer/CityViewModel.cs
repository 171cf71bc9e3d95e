using TorreRix.Engine.API.DispatchOrderer.Addresses.Cities;
using TorreRix.Engine.API.DispatchOrderer.Addresses.Countries;

namespace TorreRix.Engine.ViewModels.DispatchOrderer
{
    /// <summary>
    /// Classe CityViewModel.
    /// </summary>
    public sealed class CityViewModel : ViewModelBase, IViewModelConverter<CityViewModel>
    {
        public CityViewModel()
        {
        }

        /// <summary>
        /// Unlike AddressViewModel, the country is kept as a nested view model here. The city
        /// argument must not be null.
        /// </summary>
        public CityViewModel(CityV1Dto city, WorkflowContext workflowContext)
        {
            Id = city.Id;
            Name = city.Name;
            PostCode = city.PostCode;
            AgencyCode = city.AgencyCode;
            SectorCode = city.SectorCode;
            OperationZoneCode = city.OperationZoneCode;
            // A missing country is replaced by an empty CountryViewModel, so Country is never null
            // after construction. Screens can read Country.Code without a null check, but they
            // will get null from it.
            Country = city.Country != null
                ? new CountryViewModel(city.Country)
                : new CountryViewModel(new CountryV1Dto());
            // This runs last, after Country is assigned, so the flag setup sees the final nested
            // country object and not a null value.
            SetViewModelFlags(workflowContext, Country, this);
        }

        /// <summary>
        /// Obtient ou définit l'identifiant de la ville.
        /// </summary>
        /// <value>
        /// L'identifiant de la ville.
        /// </value>
        public int Id
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le nom de la ville.
        /// </summary>
        /// <value>
        /// Le nom de la ville.
        /// </value>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le code postal de la ville.
        /// </summary>
        /// <value>
        /// Le code postal de la ville.
        /// </value>
        public string PostCode
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le code agence ayant défini la ville.
        /// </summary>
        /// <value>
        /// Le code agence ayant défini la ville.
        /// </value>
        public string AgencyCode
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le code du secteur.
        /// </summary>
        /// <value>
        /// Le code du secteur.
        /// </value>
        public string SectorCode
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit la zone d'exploitation.
        /// </summary>
        /// <value>
        /// La zone d'exploitation.
        /// </value>
        public string OperationZoneCode
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le pays de la ville.
        /// </summary>
        /// <value>
        /// Le pays de la ville.
        /// </value>
        public CountryViewModel Country
        {
            // The property is not null after construction, but a caller can still set it to null
            // later.
            get;
            set;
        }

        /// <summary>
        /// Convertit le modèle d'une ville en modèle de vue.
        /// </summary>
        /// <param name="toConvert">Le modèle de la ville à convertir.</param>
        /// <param name="workflowContext">Contexte de workflow courant.</param>
        /// <returns>
        /// Le modèle de vue de la ville converti.
        /// </returns>
        public CityViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext) =>
            new CityViewModel((CityV1Dto)toConvert, workflowContext);

        /// <summary>
        /// Retourne le nom de la ville.
        /// </summary>
        /// <returns>
        /// Le nom de la ville.
        /// </returns>
        public override string ToString() =>
            Name ?? string.Empty;
    }
}
