namespace TorreRix.Engine.ViewModels
{
    public partial class WalletAccountViewModel
    {
        public WalletAccountViewModel()
        {
        }

        /// <summary>
        /// One wallet account as the account picker shows it: names from the account's engine, the
        /// licence and default flag from the account, and whether somebody is signed in on it.
        /// </summary>
        internal WalletAccountViewModel(WalletAccount account, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            var engine = workflowContext.Engine;
            Name = engine.WalletName;
            Label = engine.DisplayName;
            LicenceCode = account.LicenseCode;
            IsDefault = account.IsDefault;
            WorkflowName = engine.Workflow?.Nom;
            WorkflowRevision = engine.Workflow?.IdRevision ?? 0;
            WorkflowLabel = engine.Workflow?.Title;
            IsSomebodyLogged = engine.GetLocalizationService().IsUserLogged();
        }
    }
}
