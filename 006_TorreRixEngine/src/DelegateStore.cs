using TorreRix.Engine;

internal static class DelegateStore {
	internal sealed class FlaggedWorkflowContext : WorkflowContext {
		/// <summary>
		/// These flags sit beside the base context's data without changing how it is built.
		/// </summary>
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
