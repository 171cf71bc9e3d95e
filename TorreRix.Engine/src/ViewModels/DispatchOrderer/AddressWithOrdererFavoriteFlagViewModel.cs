using TorreRix.Engine.API.DispatchOrderer.Addresses;

namespace TorreRix.Engine.ViewModels.DispatchOrderer
{
    /// <summary>
    /// Classe AddressWithOrdererFavoriteFlagViewModel.
    /// </summary>
    public sealed class AddressWithOrdererFavoriteFlagViewModel :
        AddressViewModel, IViewModelConverter<AddressWithOrdererFavoriteFlagViewModel>
    {
        public AddressWithOrdererFavoriteFlagViewModel()
        {
        }

        /// <summary>
        /// The base constructor copies the common address fields first. Only the favourite flag is
        /// added here.
        /// </summary>
        public AddressWithOrdererFavoriteFlagViewModel(
            AddressWithOrdererFavoriteFlagV1Dto addressDto) :
            base(addressDto)
        {
            // The flag is copied as received, with no further logic, so it reflects the orderer
            // for whom the DTO was built.
            IsOrdererFavorite = addressDto.IsOrdererFavorite;
        }

        /// <summary>
        /// Indique si l'adresse fait partie des préférés de l'affréteur.
        /// </summary>
        /// <value>
        /// <c>true</c> si l'adresse fait partie des préférés de l'affréteur; sinon, <c>false</c>.
        /// </value>
        public bool IsOrdererFavorite
        {
            get;
            set;
        }

        /// <summary>
        /// Convertit le modèle d'une adresse en modèle de vue.
        /// </summary>
        /// <param name="toConvert">Le modèle de l'adresse à convertir.</param>
        /// <param name="workflowContext">Contexte de workflow courant.</param>
        /// <returns>
        /// Le modèle de vue de l'adresse converti.
        /// </returns>
        public new AddressWithOrdererFavoriteFlagViewModel ConvertToViewModel(
            object toConvert,
            WorkflowContext workflowContext) =>
            new AddressWithOrdererFavoriteFlagViewModel((AddressWithOrdererFavoriteFlagV1Dto)toConvert);
    }
}
