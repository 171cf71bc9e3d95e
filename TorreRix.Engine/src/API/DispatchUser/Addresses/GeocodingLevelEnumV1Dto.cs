namespace TorreRix.Engine.API.DispatchUser.Addresses
{
    /// <summary>
    /// Enumération qui caractérise la qualité du geocodage d'une adresse.
    /// </summary>
    public enum GeocodingLevelEnumV1Dto
    {
        /// <summary>
        /// Géocodage impossible.
        /// </summary>
        Impossible = -1,

        /// <summary>
        /// Aucun niveau de géocodage défini.
        /// </summary>
        None = 0,

        /// <summary>
        /// Correspondance avec l'adresse la plus proche avec contrôle de la rue. 
        /// </summary>
        Address = 1,

        /// <summary>
        /// Correspondance avec le centre-ville.
        /// </summary>
        City = 2,

        /// <summary>
        /// Spécifié manuellement en sélectionnant une position sur la carte. 
        /// </summary>
        Manual = 3
    }
}
