namespace TorreRix.Engine.Actions
{
    /// <summary>
    /// Messages of the generic actions (logs and user-facing errors); {0} is filled by the caller.
    /// </summary>
    internal static class MessageConsts
    {
        internal const string AudioFilePathWasNotProvided = "PlaySound: no audio file path was provided.";
        internal const string AudioSourceIsNotSupported = "PlaySound: the audio output '{0}' is not supported.";
        internal const string SlowActionDetectedInThreshold = "Slow action detected";
        internal const string SlowDownWarningMessage = "{0}: {1} ms";
        internal const string ThreadNameForPlayingSound = "PlaySound";
        internal const string OriginalRefreshControlWarningShouldIgnored = "The original control is refreshed by the engine itself; this refresh is ignored.";
        internal const string ControlIdNotFoundWarning = "No control with the id '{0}' was found.";
        internal const string NoControlIdNotDefinedInRefreshControl = "Neither Id nor Group is defined.";
        internal const string HLPResetControlAction = "The control '{0}' cannot be reset.";
        internal const string NoDataSourceDefinedInRefreshVielModel = "RefreshViewModel: no DataSource is defined.";
        internal const string ActionBlockNotAllowInBackgroundJobs = "This action block is not allowed in a background job.";
    }
}
