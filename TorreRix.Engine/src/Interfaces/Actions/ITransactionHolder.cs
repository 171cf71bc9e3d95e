namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// The settings a transaction passes on to the operations it holds (copied by BeginTransaction.CopySettings).
    /// </summary>
    public interface ITransactionHolder
    {
        ActionARealiserEnum Action { get; set; }

        SensActionARealiserEnum ApplyOn { get; set; }

        bool DisableInheritance { get; set; }

        bool CreateEntityInDestinationSoftwareIfNotFound { get; set; }

        bool DelegateActionToAssignedUser { get; set; }

        bool CreateCheckpoint { get; set; }

        int SortIndex { get; set; }

        bool UseTransactionCloseDateAsActionDate { get; set; }

        bool UseLocalCredentials { get; set; }

        bool SendOperationsImmediately { get; set; }

        string OnBeforeRequestSending { get; set; }

        string OnRequestSent { get; set; }

        bool KeepParentLastEntities { get; set; }
    }
}
