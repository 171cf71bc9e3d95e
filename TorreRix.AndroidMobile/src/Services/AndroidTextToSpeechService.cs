/*
 * Wraps the Android TextToSpeech engine so text can be spoken with a pause after each item. The
 * constructor creates the engine and passes itself as the listener, so initialisation reports back
 * through OnInit. On success, OnInit may force French on older platforms and then queues an empty
 * utterance through Speak. Speak appends the text and a 500 ms silence to the engine's queue.
 * Dispose stops and releases the engine. Each entry point checks for a null engine and does
 * nothing in that case. Failures are logged rather than thrown.
 */
namespace TorreRix.AndroidMobile.Services
{
    using System;
    using Android.Content;
    using Android.OS;
    using Android.Runtime;
    using Android.Speech.Tts;
    using TorreRix.AndroidMobile.Tools;
    using TorreRix.Engine;
    using Tools;

    internal class AndroidTextToSpeechService : Java.Lang.Object, TextToSpeech.IOnInitListener, IDisposable
    {
        /// <summary>
        /// This is null when construction failed or after Dispose. Every method checks it first,
        /// which makes later calls no-ops.
        /// </summary>
        private TextToSpeech textToSpeech;
        /// <summary>
        /// Length of the silence queued after every utterance, in milliseconds.
        /// </summary>
        private const int SilenceMilliSecondsBetweenSpeech = 500;
        public AndroidTextToSpeechService(
            IntPtr javaReference,
            JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }


        public AndroidTextToSpeechService()
        {
            try
            {
                // Passing this as the listener makes OnInit receive the initialisation result.
                this.textToSpeech = new TextToSpeech(AndroidContext.GetAndroidContentContext(), this);
            }
            catch (System.Exception ex)
            {
                try
                {
                    WorkflowEngine.PlatformSpecific.LogWarn(null, "TextToSpeechService : Initilization Failed!", ex);
                }
                catch (System.Exception exLog)
                {
                    // If the warning cannot be logged, that error is also swallowed, so the
                    // constructor never throws.
                    exLog.DoNothing();
                }
            }
        }

        public void OnInit(OperationResult status)
        {
            try
            {
                if (this.textToSpeech == null)
                {
                    return;
                }

                if (status == OperationResult.Success)
                {
                    // French is forced only before Lollipop, and only when the engine reports no
                    // default language. In every other case the engine's language is left alone.
                    if (Build.VERSION.SdkInt < BuildVersionCodes.Lollipop
                        && this.textToSpeech.DefaultLanguage == null)
                    {
                        var result = this.textToSpeech.SetLanguage(Java.Util.Locale.French);
                        // An unavailable language is only logged. Initialisation carries on to the
                        // empty Speak call.
                        if (result == LanguageAvailableResult.MissingData
                            || result == LanguageAvailableResult.NotSupported)
                        {
                            WorkflowEngine.PlatformSpecific.LogError(null, "TextToSpeechService : French is not not supported");
                        }
                    }

                    // Queues an empty utterance followed by the 500 ms silence.
                    Speak(string.Empty);
                }
                else
                {
                    WorkflowEngine.PlatformSpecific.LogError(null, "TextToSpeechService : Initilization Failed!");
                }
            }
            catch (System.Exception ex)
            {
                WorkflowEngine.PlatformSpecific.LogError(null, "TextToSpeechService : Initilization Failed!", ex);
            }
        }

        public void Speak(string textToSpeak)
        {
            try
            {
                if (this.textToSpeech == null)
                {
                    return;
                }

                // Lollipop and later use the overloads that take a bundle and an utterance id;
                // older platforms use the older overloads. Both paths use QueueMode.Add, so new
                // text waits behind earlier text instead of cutting it off.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                {
                    this.textToSpeech.Speak(textToSpeak, QueueMode.Add, null, null);
                    this.textToSpeech.PlaySilentUtterance(SilenceMilliSecondsBetweenSpeech, QueueMode.Add, null);
                }
                else
                {
                    this.textToSpeech.Speak(textToSpeak, QueueMode.Add, null);
                    this.textToSpeech.PlaySilence(SilenceMilliSecondsBetweenSpeech, QueueMode.Add, null);
                }

            }
            catch (System.Exception ex)
            {
                WorkflowEngine.PlatformSpecific.LogError(null, "TextToSpeechService : Speak Failed!", ex);
            }
        }

        #region IDisposable Members

        /// <summary>
        /// This is an explicit interface implementation, so it is reached only through IDisposable.
        /// Stop runs before release so queued speech is dropped. Clearing the field makes a
        /// repeated Dispose, and any later Speak, do nothing.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (this.textToSpeech != null)
            {
                this.textToSpeech.Stop();
                this.textToSpeech.SafeDispose();
                this.textToSpeech = null;
            }
        }
        #endregion
    }
}
