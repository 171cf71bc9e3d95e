namespace TorreRix.Engine
{
    /// <summary>
    /// Enumération des sources d'adresses
    /// </summary>
    public enum SourceAdresseEnum
    {
        /// <summary>
        /// Source étant les adresses des missions traitées pendant le contexte courant.
        /// </summary>
        AdressesTraiteesDansLeContexteCourant = 0,

        /// <summary>
        /// Source étant les adresses des puits du contexte courant.
        /// </summary>
        PuitsDuContexteCourant
    }
}
