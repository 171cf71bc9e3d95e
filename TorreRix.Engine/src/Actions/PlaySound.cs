/*
 * Plays a sound chosen by Output as a workflow action: a system beep, an error or notification
 * sound, an audio file, or spoken text. RunCore either hands HandleOutput to MiscTools.RunTask and
 * reports success at once, or calls it inline when Async is false or the platform is ASP.NET Core.
 * HandleOutput dispatches on Output to the platform-specific player. Within it, only the
 * audio-file branch can return a failed response, and only when no path is set. AudioFilePath and
 * SynthesisVoiceText go through tag replacement against DataSource before use.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Controls;

using TorreRix.Engine.Controls.Interfaces;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Forms;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Tools;



namespace TorreRix.Engine.Actions
{
    [XmlRoot("PlaySound", Namespace = "", IsNullable = false)]
    public sealed class PlaySound : ProcessAction, IActionLogger
    {

        /// <summary>
        /// Selects which branch of HandleOutput runs; the value comes from the Output XML
        /// attribute.
        /// </summary>
        public enum AudioSource
        {
            BeepSound,
            ErrorSound,
            NotifySound,
            AudioFilePath,
            SynthesisVoice
        }


        #region Props

        [XmlAttribute]
        public AudioSource Output { get; set; }

        /// <summary>
        /// Only read when Output is AudioFilePath; tags in it are replaced before the path reaches
        /// PlayStream.
        /// </summary>
        [XmlAttribute]
        public string AudioFilePath { get; set; }

        /// <summary>
        /// Only read for SynthesisVoice; if the text is blank after tag replacement, nothing is
        /// spoken and the action still succeeds.
        /// </summary>
        [XmlAttribute]
        public string SynthesisVoiceText { get; set; }

        /// <summary>
        /// When true, RunCore returns success before the sound has played, so errors from
        /// HandleOutput do not reach the returned response; it has no effect on ASP.NET Core.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool Async { get; set; }

        #endregion

        #region Actions Pipeline

        private IWorkflowResponse ProcessAudioFile(WorkflowContext wfCtx)
        {
            // The raw path is checked before tag replacement, so a path whose tags resolve to
            // blank still reaches PlayStream.
            if (AudioFilePath.IsNullOrWhiteSpace())
            {
                return new WorkflowResponse()
                {
                    Succeeded    = false,
                    Error        = new InvalidOperationException(MessageConsts.AudioFilePathWasNotProvided)
                };
            }

            Stopwatch swWatch = null;

            // Timing only happens for synchronous runs with the HardcoreSlowdownFinder diagnostic
            // on; otherwise swWatch stays null, which is what the finally block tests.
            if (!Async)
            {
                if (wfCtx.Engine.Options.Diagnostic.HardcoreSlowdownFinder)
                {
                    swWatch = new Stopwatch();

                    swWatch.Start();
                }

            }

            try
            {
                WorkflowEngine.PlatformSpecific.PlayStream(WorkflowEngine.ReplaceTagsInternal(wfCtx, AudioFilePath, DataSource), wfCtx);

                return new WorkflowResponse()
                {
                    Succeeded = true
                };
            }
            finally
            {
                // Runs even when PlayStream throws, so a slow call is still logged before the
                // exception leaves the method.
                if (swWatch != null)
                {
                    swWatch.Stop();

                    // Example: a synchronous play that blocks for 4200 ms passes the 3000 ms
                    // threshold and logs a debug message with 4200; one that takes 2500 ms logs
                    // nothing.
                    if (swWatch.ElapsedMilliseconds > 3000L)
                    {
                        var logMsg = MessageConsts.SlowActionDetectedInThreshold;

                        LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, MessageConsts.SlowDownWarningMessage, logMsg, swWatch.ElapsedMilliseconds), wfCtx);

                    }

                }
            }


        }

        private IWorkflowResponse HandleOutput(WorkflowContext wfCtx)
        {
            // Every branch except AudioFilePath falls through to the shared success response; a
            // value outside the five declared members throws instead of returning a response.
            switch (Output)
            {

                case AudioSource.AudioFilePath:
                    {
                        return ProcessAudioFile(wfCtx);
                    }

                case AudioSource.SynthesisVoice:
                    {
                        var textToSpeech = WorkflowEngine.ReplaceTagsInternal(wfCtx, SynthesisVoiceText, DataSource);

                        if (!textToSpeech.IsNullOrWhiteSpace())
                        {
                            WorkflowEngine.PlatformSpecific.TextToSpeech(textToSpeech, wfCtx);
                        }
                    }
                    break;


                case AudioSource.NotifySound:
                    {
                        WorkflowEngine.PlatformSpecific.PlayNotificationSound(wfCtx);
                    }
                    break;

                case AudioSource.ErrorSound:
                    {
                        WorkflowEngine.PlatformSpecific.PlayInvalidSound(wfCtx);
                        break;
                    }

                case AudioSource.BeepSound:
                    {
                        WorkflowEngine.PlatformSpecific.PlayBeepSound(wfCtx);
                    }
                    break;


                default:
                    throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, MessageConsts.AudioSourceIsNotSupported, Output));

            }

            return new WorkflowResponse()
            {
                Succeeded = true
            };

        }

        internal override IWorkflowResponse RunCore(WorkflowContext workflowContext)
        {
            // With DoNotChangeLocalData set, the action does nothing and still counts as success.
            if (this.DoNotChangeLocalData)
            {
                return new WorkflowResponse()
                {
                    Succeeded = true
                };
            }

            // The work is given to MiscTools.RunTask with a thread name; on ASP.NET Core playback
            // stays on the calling thread even when Async is set.
            if (Async && !PlatformSpecificTools.IsAspNetCore)
            {
                MiscTools.RunTask(() => HandleOutput(workflowContext), MessageConsts.ThreadNameForPlayingSound);

                return new WorkflowResponse()
                {
                    Succeeded = true
                };
            }
            else
            {
                return HandleOutput(workflowContext);

            }

           
        }

        #endregion



    }


}
