using System;
using System.Globalization;
using TorreRix.Engine;

/// <summary>
/// Receives the text the platform's speech recognizer heard (Syscall VocalSynthesis ->
/// IPlatformSpecific.LaunchSpeechRecognizer -> WorkflowManager.SetSpeechRecognitionResult). The
/// last text is kept per engine and ResultReceived is raised; no workflow element of this version
/// reads it yet.
/// </summary>
internal static class SpeechRecognizer
{
    private static readonly FlowDictionaryHolder Results = new FlowDictionaryHolder();

    /// <summary>
    /// Raised with the context and the recognized text.
    /// </summary>
    internal static event Action<WorkflowContext, string> ResultReceived;

    internal static void SetRecognitionResult(string text, WorkflowContext workflowContext)
    {
        if (workflowContext == null)
            throw new ArgumentNullException(nameof(workflowContext));
        Results.Set(workflowContext.Engine.Guid, text);
        LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, "Speech recognition result: \"{0}\"", text), workflowContext);
        ResultReceived?.Invoke(workflowContext, text);
    }

    /// <summary>
    /// The last text recognized for an engine, or null.
    /// </summary>
    internal static string GetLastResult(WorkflowEngine engine) => engine == null ? null : Results.Get(engine.Guid);

    private sealed class FlowDictionaryHolder
    {
        private readonly System.Collections.Generic.Dictionary<string, string> _values = new System.Collections.Generic.Dictionary<string, string>();

        internal void Set(object key, string value)
        {
            lock (_values)
                _values[Convert.ToString(key, CultureInfo.InvariantCulture)] = value;
        }

        internal string Get(object key)
        {
            lock (_values)
            {
                string value;
                return _values.TryGetValue(Convert.ToString(key, CultureInfo.InvariantCulture), out value) ? value : null;
            }
        }
    }
}
