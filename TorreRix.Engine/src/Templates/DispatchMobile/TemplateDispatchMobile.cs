namespace TorreRix.Engine.Extensions.Navigation
{
    /// <summary>
    /// Keys and defaults of the values TemplateDispatchMobileSuite hands to the workflow. A key
    /// stands for its own text.
    /// </summary>
    internal static class TemplateDispatchMobile
    {
        internal const string KeyParActionAfficherMenuPrincipal = "ParActionAfficherMenuPrincipal";
        internal const string KeyParEtatOrdrePourAssocierVehiculeDansLesOrdres = "ParEtatOrdrePourAssocierVehiculeDansLesOrdres";
        internal const string KeyParCodeSousEtatEnlevementParDefaut = "ParCodeSousEtatEnlevementParDefaut";
        internal const string KeyParCodeSousEtatLivraisonParDefaut = "ParCodeSousEtatLivraisonParDefaut";
        internal const string KeyParCodeEtatHistoriqueColisEnlevementParDefaut = "ParCodeEtatHistoriqueColisEnlevementParDefaut";
        internal const string KeyParCodeEtatHistoriqueColisLivraisonParDefaut = "ParCodeEtatHistoriqueColisLivraisonParDefaut";
        internal const string KeyParFormatImmatriculationTempsDeService = "ParFormatImmatriculationTempsDeService";
        internal const string KeyParMessageErreurFormatImmatriculationTempsDeService = "ParMessageErreurFormatImmatriculationTempsDeService";

        internal const string DefaultParActionAfficherMenuPrincipal = "AfficherMenuPrincipal";
        /// <summary>The transports a vehicle is associated with: the current ones.</summary>
        internal const string DefaultParEtatOrdrePourAssocierVehiculeDansLesOrdres = "Current";
        /// <summary>No substate unless the workflow gives one.</summary>
        internal const string DefaultParCodeSousEtatEnlevementParDefaut = "";
        internal const string DefaultParCodeSousEtatLivraisonParDefaut = "";
        /// <summary>Any licence plate unless the workflow gives a pattern.</summary>
        internal const string DefaultParFormatImmatriculationTempsDeService = ".*";
        internal const string DefaultParMessageErreurFormatImmatriculationTempsDeService = "The licence plate is not in the expected format.";
    }
}
