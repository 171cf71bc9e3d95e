namespace TorreRix.Engine.Context.Data
{
    /// <summary>
    /// Messages of the quick transport search template's configuration checks; the formatted ones
    /// take the field name.
    /// </summary>
    internal static class FlowEtLocalisation
    {
        internal const string ClefTemplateRecherceMissionRapideImpossibleSansTacheApresRechercheReussieMalConfigure = "Quick search: the task to run after a successful search is not configured.";
        internal const string ClefTemplateRecherceMissionRapideRechercheImpossibleSansLibelle = "Quick search: a label is required.";
        internal const string ClefTemplateRecherceMissionRapideRechercheImpossibleChampPrincipalNonDefini = "Quick search: the main search field is not defined.";
        internal const string ClefTemplateRecherceMissionRapideRechercheImpossibleChampPrincipalNonSupporte = "Quick search: the main search field '{0}' is not supported.";
        internal const string ClefTemplateRecherceMissionRapideRechercheImpossibleChampSecondaireNonSupporte = "Quick search: the secondary search field '{0}' is not supported.";
        internal const string ClefTemplateRecherceMissionRapideRechercheImpossibleChampPrincipalEtSecondaireIdentiques = "Quick search: the main and secondary search fields must differ.";
        internal const string ClefTemplateRecherceMissionRapideTypeOperateurInvalide = "Quick search: the operator type is not valid.";
    }
}
