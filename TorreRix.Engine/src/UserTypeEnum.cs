namespace TorreRix.Engine
{
    /// <summary>
    /// Values 0 to 2 line up with IndividuType; keep them equal.
    /// </summary>
    public enum UserTypeEnum
    {
        /// <summary>
        /// Prestataire.
        /// </summary>
        Subcontractor = 0,

        /// <summary>
        /// Employé de la prestataire.
        /// </summary>
        SubcontractorEmploye,

        /// <summary>
        /// Conducteur.
        /// </summary>
        Driver,

        /// <summary>
        /// Utilisateur SGM de Dispatch.
        /// </summary>
        DispatchUser = 3,
        
        /// <summary>
        /// Donneur d'ordre.
        /// </summary>
        Orderer = 4
    }
}
