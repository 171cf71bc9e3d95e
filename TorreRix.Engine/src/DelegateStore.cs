/*
 * Declares private boolean flags, all defaulting to false, on a WorkflowContext subclass and a
 * standalone holder.
 */
using TorreRix.Engine;

internal static partial class DelegateStore {
	internal sealed partial class FlaggedWorkflowContext : WorkflowContext {
		private bool isRunning;
		private bool isFinished;
		private bool isRetried;
		private bool isCached;
	}

	public sealed class FlagHolder {
		private bool IsReady;
		private bool IsBusy;
	}
}
