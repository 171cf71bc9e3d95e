namespace TorreRix.Engine.API.DispatchMobile
{
    public enum OrdersVisibilityReferenceDate
    {
        /// <summary>
        /// Prise en charge.
        /// </summary>
        Saisie = 0,

        /// <summary>
        /// Enlèvement prévue.
        /// </summary>
        EnlevementPrevue = 1,

        /// <summary>
        /// Livraison prévue.
        /// </summary>
        LivraisonPrevue = 2,

        /// <summary>
        /// Livraison effective.
        /// </summary>
        Livraison = 3
    }
}
