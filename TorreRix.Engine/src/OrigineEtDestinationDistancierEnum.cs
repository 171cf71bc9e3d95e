/*
 * Values are implicit, from NonDefini 0 to 10; the last six pair a custom address id with pickup,
 * delivery or current position, in either direction.
 */
namespace TorreRix.Engine
{
    /// <summary>
    /// Enumération des origines et destinations pour les distances.
    /// </summary>
    public enum OrigineEtDestinationDistancierEnum
    {
        NonDefini = 0,
        PositionCouranteVersEnlevement,
        PositionCouranteVersLivraison,
        EnlevementVersLivraison,
        PositionCouranteVersProchainPoint,
        LivraisonVersIdAdresseCustom,
        EnlevementVersIdAdresseCustom,
        PositionCouranteVersIdAdresseCustom,
        IdAdresseCustomVersEnlevement,
        IdAdresseCustomVersLivraison,
        IdAdresseCustomVersPositionCourante,
    }
}
