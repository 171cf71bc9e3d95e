namespace TorreRix.Engine.API.DispatchMobile
{
    /// <summary>
    /// Représente les différents états d'un ordre ou d'une mission.
    /// </summary>
    public enum OrderStateEnum
    {
        /// <summary>
        /// None is 0; states are otherwise numbered 1 to 13.
        /// </summary>
        None = 0,
        Saisi = 1,
        /// <summary>
        /// Pré-attribuée
        /// </summary>
        PreAttributionb = 2,
        /// <summary>
        /// Pré-attribuée confirmée.
        /// </summary>
        PreAttributionB,
        /// <summary>
        /// Explicit from 4 onward so numbers stay fixed.
        /// </summary>
        Attribue = 4,
        Enleve = 5,
        Livre = 6,
        Termine = 7,
        Facture = 8,
        Annule = 9,
        Desattribue = 10,
        Suspendu = 11,
        Litige = 12,
        /// <summary>
        /// Prefacture possible.
        /// </summary>
        PreFacture = 13,
    }
}
