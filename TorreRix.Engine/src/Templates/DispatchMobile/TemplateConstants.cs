using TorreRix.Engine.Core;

namespace TorreRix.Engine.Templates.DispatchMobile
{
    /// <summary>
    /// Names of the values the DispatchMobile templates hand to their forms; each stands for its
    /// own text.
    /// </summary>
    internal static class WorkflowTags
    {
        internal const string CODE_UNITE_POIDS = "CODE_UNITE_POIDS";
        internal const string LIBELLE_FORM = "LIBELLE_FORM";
        internal const string TITRE_FORMULAIRE = "TITRE_FORMULAIRE";
        internal const string ACTION_ANNULER = "ACTION_ANNULER";
        internal const string ADD_PACKAGE_LABEL = "ADD_PACKAGE_LABEL";
        internal const string END_ACTION_LABEL = "END_ACTION_LABEL";
        internal const string ACTION_APRES_ANOMALIE = "ACTION_APRES_ANOMALIE";
        internal const string ACTION_APPROCHE_ORDRE_MULTIPLE = "ACTION_APPROCHE_ORDRE_MULTIPLE";
        internal const string CUSTOM_ADDRESS_USER_CONTROL = "CUSTOM_ADDRESS_USER_CONTROL";
    }

    /// <summary>
    /// Default labels and colours of the scan templates, used where the template leaves them
    /// blank.
    /// </summary>
    internal static class Parameters
    {
        internal const string DefaultEndScanButtonLabel = "End";
        internal const string DefaultCancelScanButtonLabel = "Cancel";
        internal const string DefaultBackButtonLabel = "Back";
        internal const string DefaultScanButtonLabel = "Scan";
        internal const string DefaultMessageScanPromptForScanCancellation = "Scan the barcode to cancel";
        internal const string DefaultScanButtonBackgroundColor = null;
        internal const string DefaultSaveButtonBackgroundColor = WorkflowTheme.OkColor;
    }

    /// <summary>
    /// Engine-wide defaults of the scan templates.
    /// </summary>
    internal sealed class FlowEngineOptions
    {
        internal static readonly FlowEngineOptions Default = new FlowEngineOptions();

        internal string DefaultMessageScanPrompt => "Scan a barcode";
        internal string DefaultBackgroundColorButtonValid => WorkflowTheme.OkColor;
        internal string AdditionalInformationDefaultColor => null;
        internal string DefaultMessageInvalidConfigurationSyntax => "The scan configuration is not valid.";
        internal string DefaultMessageNoEndActionDefined => "No action is defined for the end of the scan.";
    }

    /// <summary>
    /// Default labels of the single scan and transport substate templates.
    /// </summary>
    internal sealed class Local
    {
        internal static readonly Local Instance = new Local();

        internal LocalResources Resources { get; } = new LocalResources();

        internal sealed class LocalResources
        {
            internal string ScanUnique_LibelleBoutonRetour => "Back";
            internal string ScanUnique_LibelleBoutonFin => "End";
            internal string ScanUnique_LibelleBoutonScan => "Scan";
            internal string SousEtatOrdre_LibelleCommentaire => "Comment";
            internal string SousEtatOrdre_LibellePhoto => "Photo";
            internal string SousEtatOrdre_Titre => "Substate";
        }
    }

    internal static class WorkflowMessagesIds
    {
        internal const string Workflow_BarCodeValidated = "Workflow_BarCodeValidated";
    }
}
