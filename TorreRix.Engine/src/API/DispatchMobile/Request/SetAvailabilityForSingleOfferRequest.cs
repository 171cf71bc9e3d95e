namespace TorreRix.Engine.API.DispatchMobile.Request
{
    /// <summary>
    /// La petición para establecer la disponibilidad del usuario en una única oferta.
    /// </summary>
    public class SetAvailabilityForSingleOfferRequest : RequestTypeBase
    {
        /// <summary>
        /// El identificador de la oferta para la que se desea establecer o modificar la disponibilidad.
        /// </summary>
        public string OfferId { get; set; }
    }
}
