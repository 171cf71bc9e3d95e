using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Core;
using System;

namespace TorreRix.Engine.ViewModels.DispatchWeb
{
    /// <summary>
    /// Classe représentant le modèle de vue pour les villes
    /// </summary>
    public sealed class CityViewModel : ViewModelBase, IViewModelConverter<CityViewModel>
    {
        public CityViewModel()
        {
        }

        /// <summary>
        /// Constructeur 
        /// </summary>
        internal CityViewModel(City city, WorkflowContext parameters)
            : base(parameters)
        {
            // Field names differ between the service record and the model: CityName becomes Label,
            // PostalCode becomes ZipCode, Country becomes CountryCode, Sector becomes SectorCode
            // and Agency becomes AgencyCode.
            this.Label = city.CityName;
            this.ZipCode = city.PostalCode;
            this.CountryCode = city.Country;
            this.Id = city.CityId;
            this.SectorCode = city.Sector;
            this.AgencyCode = city.Agency;
            // Coordinates are optional; without GeoXY both Longitude and Latitude keep their
            // default value rather than failing.
            if (city.GeoXY != null)
            {
                this.Longitude = city.GeoXY.Longitude;
                this.Latitude = city.GeoXY.Latitude;
            }
        }
        public CityViewModel ConvertToViewModel(Object toConvert, WorkflowContext workflowContext)
        {
            // The argument must be a City, otherwise the cast throws InvalidCastException.
            var city = (City)toConvert;
            return new CityViewModel(city, workflowContext);
        }
        /// <summary>
        /// Nom de la ville
        /// </summary>
        public String Label { get; set; }
        /// <summary>
        /// Code postal
        /// </summary>
        public String ZipCode { get; set; }
        /// <summary>
        /// Identifiant unique de la ville 
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Le code du pays associé à la ville
        /// </summary>
        public string CountryCode { get; set; }
        /// <summary>
        /// Le code de secteur associé à la ville
        /// </summary>
        public string SectorCode { get; set; }
        /// <summary>
        /// Le code de l'agence associé à la ville
        /// </summary>
        public string AgencyCode { get; set; }
        /// <summary>
        /// Longitude de la ville
        /// </summary>
        public FlowNumeric Longitude { get; set; }
        /// <summary>
        /// Latitude de la ville
        /// </summary>
        public FlowNumeric Latitude { get; set; }
    }
}
