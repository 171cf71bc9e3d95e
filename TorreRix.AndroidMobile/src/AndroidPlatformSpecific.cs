/*
 * Implements the Android side of the workflow engine's platform layer. It covers sounds,
 * connectivity checks and HTTP calls behind a wait screen, form and fragment display, dialogs, map
 * and navigation intents, GPS, flashlight, barcode and document scanning, device identification,
 * SMS, vibration and file logging. Work that touches views, such as switching fragments, reading
 * view sizes or showing the radial menu, goes through AndroidContext.Instance.RunOnUiThread, and
 * its result becomes a workflow response. Device features are reached through system services or
 * through intents started from the main activity. Static fields carry state between calls: cached
 * sound bytes and the last AudioTrack per sound, the USB receiver and midnight timer, the exit
 * flag, and the barcode scanner state, which CreateScanner resets before BarcodeScanHandling reads
 * it.
 */
using System;
using System.IO;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

using Android.Content;
using Android.Media;
using Android.Net;
using Android.Net.Wifi;
using Android.OS;
using Android.Provider;
using Android.Speech;
using Android.Views;
using Android.Widget;

using TorreRix.CommonModern;
using TorreRix.Engine;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Actions.DispatchMobile;
using static TorreRix.Engine.BackgroundWorker;
using TorreRix.Engine.Controllers;
using TorreRix.Engine.Controllers.API.DispatchStore;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.API;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Enums.Common;
using TorreRix.Engine.Enums.Forms;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Forms;
using TorreRix.Engine.Tools;
using static TorreRix.Engine.Forms.FormBaseAbstract;

using TorreRix.AndroidMobile.Forms;
using TorreRix.AndroidMobile.Fragments;
using TorreRix.AndroidMobile.Tools;
using TorreRix.AndroidMobile.Tools.Rendatix;
using Java.Net;
using Syncfusion.SfRadialMenu.Android;
using Debug = System.Diagnostics.Debug;
using ZXing.Mobile;
using Android.Runtime;

namespace TorreRix.AndroidMobile
{
    public partial class AndroidPlatformSpecific: CommonModernPlatformSpecific
    { static byte[] notifySoundBytes = null;
      /// <summary>
      /// Raw PCM bytes for each sound are loaded from embedded audio on the first play and loaded
      /// again whenever the cached array is null or empty.
      /// </summary>
      static byte[] beepSoundBytes = null;
      static byte[] invalidSoundBytes = null;
      /// <summary>
      /// Each tone field keeps the last AudioTrack built for its sound, so the next play of that
      /// sound can release it.
      /// </summary>
      static AudioTrack notifyTone = null;
      static AudioTrack beepTone = null;
      static AudioTrack invalidTone = null;

      /// <summary>
      /// Always reports that self-update is unavailable, which matches DoApplicationUpdate throwing
      /// NotSupportedException.
      /// </summary>
      public override Boolean IsApplicationSelfUpdateAvailable()
      { return false; }

      /// <summary>
      /// Throws instead of returning a failed response, so a caller that reaches it without
      /// checking IsApplicationSelfUpdateAvailable gets an exception.
      /// </summary>
      public override IWorkflowResponse DoApplicationUpdate(ApplicationUpdate update, WorkflowContext workflowContext)
      { throw new NotSupportedException("DoApplicationUpdate"); }

      /// <summary>
      /// Copies the URL stream into destinationPath in 4 KB chunks, creating the file or truncating
      /// an existing one, and reports the running byte total after each chunk. For a 10,000-byte
      /// body read in full buffers, the callback receives 4096, 8192 and 10000. Any exception, from
      /// opening the stream through the last write, is logged and turns into false instead of being
      /// thrown.
      /// </summary>
      internal static bool DownloadFile(URL url, string destinationPath, Action<Int32> progressReport = null)
      { try
        { using var urlStream = url.OpenStream();
          using (var fileStream = new FileStream(destinationPath, FileMode.Create))
          { int bytesRead;
            var totalBytesRead = 0;
            var buffer = new byte[1024 * 4];
            // Read returns 0 only at the end of the stream. A shorter positive count is written as
            // it is, so the total stays exact even when a read does not fill the buffer.
            while ((bytesRead = urlStream.Read(buffer, 0, 1024 * 4)) != 0)
            { fileStream.Write(buffer, 0, bytesRead);
              totalBytesRead += bytesRead;
              // The callback gets the cumulative count, not the size of the chunk, and is skipped
              // when no callback was given.
              progressReport?.Invoke(totalBytesRead);
            }
          }
        }
        catch (Exception ex)
        { WorkflowEngine.PlatformSpecific.LogError(null, "AndroidPlatformSpecific::DownloadFile() " + ex.GetDetailedMessage(), ex);
          return false;
        }
        return true;
      }

    /// <summary>
    /// Retourne la boîte de progression du téléchargement
    /// </summary>
    internal static ProgressDialog GetDownloadingProgressDialog(Int32 maxProgress, WorkflowContext workflowContext)
    { ProgressDialog progressDialog = null;
      // The dialog is created and shown inside the UI-thread lambda; the captured local is
      // assigned there and returned once RunOnUiThread comes back.
      var result = AndroidContext.Instance.RunOnUiThread(() =>
      {  progressDialog = new ProgressDialog(AndroidContext.GetAndroidContentContext(), workflowContext)
         { Max = maxProgress
         };
         progressDialog.Dialog.Show();
      }, false);
      // A failed UI-thread call is rethrown as its own exception instead of being wrapped in a
      // response, so callers must be ready to catch it.
      if (!result.Succeeded)
        throw result.Error;
      return progressDialog;
    }

      /// <summary>
      /// Hooks device events only for the actions the workflow configured. A USB state broadcast
      /// receiver is registered when either dock action is set, and a midnight timer starts when
      /// the day-change action is set. The static properties act as once-only guards, so calling
      /// InitEvents again never registers a second receiver or starts a second timer. Any exception
      /// becomes a failed response.
      /// </summary>
      public override IWorkflowResponse InitEvents(Evenements events, WorkflowContext workflowContext)
      { try
        { // événement connexion/déconnexion de la tablette
          if (   !string.IsNullOrEmpty(events.ActionDockConnecte)
              || !string.IsNullOrEmpty(events.ActionDockDeconnecte) )
          { if (UsbBroadcastReceiver == null)
            { UsbBroadcastReceiver = new Tools.DetectUsb();
              // The receiver is registered on the main activity with a filter for the USB state
              // action string.
              AndroidContext.Instance.MainActivity.RegisterReceiver(UsbBroadcastReceiver, new IntentFilter("android.hardware.usb.action.USB_STATE"));
            }
          }

          // événement Changement de journée
          if (!string.IsNullOrEmpty(events.ActionChangementJour))
          { if (MidnightTimerHandler == null)
            { MidnightTimerHandler = new MidnightTimer();
              // The timer is started right after it is created and stored, so later calls see a
              // non-null handler and skip this block.
              MidnightTimerHandler.Start();
            }
          }
          return new WorkflowResponse(true);
        }
        catch (Exception ex)
        { return new WorkflowResponse(ex);
        }
      }

    /// <summary>
    /// Static, so one registration is shared by every instance of this class; null means no
    /// receiver has been registered yet.
    /// </summary>
    public static BroadcastReceiver UsbBroadcastReceiver { get; set; }
    /// <summary>
    /// Plays the same role as UsbBroadcastReceiver for the day-change timer: it stays null until
    /// InitEvents first needs it.
    /// </summary>
    internal static MidnightTimer MidnightTimerHandler { get; set; }

    ///////////////////////////////////////
    // 
    //   Mission alerting
    //
    ///////////////////////////////////////
    public override IEnumerable<MissionAlertingPopupAbstract> CreateMissionAlertingPopups(List<MissionAlertingPopupViewModel> missions,
                                                                                          string action,
                                                                                          WorkflowContext workflowContext)
    { return missions.ConvertAll<MissionAlertingPopupAbstract>(vm => new MissionAlertingPopup(vm, action));
    }

    ///////////////////////////////////////
    // 
    //   Audio
    //
    ///////////////////////////////////////
    public override void PlayNotificationSound(WorkflowContext workflowContext)
    { try
      { if (notifySoundBytes.IsCollectionNullOrEmpty())
          notifySoundBytes = EmbeddedAudios.GetAudioBytes(EmbeddedAudiosEnum.NotifySound);
           
        // A new track is built on every call. Its buffer is exactly the size of the sound and it
        // uses streaming mode, with 8-bit mono PCM at the embedded audio sample rate.
        AudioTrack tone;
        // API 26 and later use the builder, with media usage and sonification content type. Older
        // versions use the legacy constructor with the same format and buffer size.
        if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
        { tone = new AudioTrack.Builder()
                               .SetAudioAttributes(new AudioAttributes.Builder()
                                                                       .SetUsage(AudioUsageKind.Media)
                                                                       .SetContentType(AudioContentType.Sonification)
                                                                       .SetLegacyStreamType(Android.Media.Stream.Music)
                                                                       .Build()
                                                  )
                               .SetAudioFormat(new AudioFormat.Builder()
                                                              .SetEncoding(Android.Media.Encoding.Pcm8bit)
                                                              .SetSampleRate(EmbeddedAudios.SampleRateHz)
                                                              .SetChannelMask(ChannelOut.Mono)
                                                              .Build()
                                              )
                               .SetBufferSizeInBytes(notifySoundBytes.Length)
                               .SetTransferMode(AudioTrackMode.Stream)
                               .Build();
        }
        else
        { tone = new AudioTrack(Android.Media.Stream.Music,
                                EmbeddedAudios.SampleRateHz,
                                ChannelOut.Mono,
                                Android.Media.Encoding.Pcm8bit,
                                notifySoundBytes.Length,
                                AudioTrackMode.Stream
                               );
        }
        // Swaps the new track into the static field atomically and releases the track that a
        // previous call left there. Overlapping calls on different threads therefore each release
        // a different older track.
        Interlocked.Exchange(ref notifyTone, tone)?.Release();
         
        // Lollipop and later take a single volume value; older versions only offer the per-channel
        // stereo setter, so both channels get the maximum.
        if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
          tone.SetVolume(AudioTrack.MaxVolume);
        else
          tone.SetStereoVolume(AudioTrack.MaxVolume, AudioTrack.MaxVolume);
        // Playback starts before the data is written, because a streaming track plays whatever is
        // written to it. Android runtime exceptions from the audio stack are swallowed without
        // logging, and any other exception is logged.
        tone.Play();
        // Each call builds a new AudioTrack and releases the one the call before it built.
        tone.Write(notifySoundBytes, 0, notifySoundBytes.Length);
      }
      catch (Java.Lang.RuntimeException)
      { }
      catch (Exception ex)
      { LogError(workflowContext, "AndroidPlatformSpecific::PlayNotificationSound()", ex);
      }
    }

    public override void PlayBeepSound(WorkflowContext workflowContext)
    { try
      { if (beepSoundBytes.IsCollectionNullOrEmpty())
          beepSoundBytes = EmbeddedAudios.GetAudioBytes(EmbeddedAudiosEnum.Click);
         
        // Built the same way as the notification sound, but the click bytes are declared as 16-bit
        // mono PCM at 44,100 Hz instead of the embedded sample rate.
        AudioTrack tone;
        if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
        { tone = new AudioTrack.Builder()
                               .SetAudioAttributes(new AudioAttributes.Builder()
                                                                       .SetUsage(AudioUsageKind.Media)
                                                                       .SetContentType(AudioContentType.Sonification)
                                                                       .SetLegacyStreamType(Android.Media.Stream.Music)
                                                                       .Build()
                                                  )
                               .SetAudioFormat(new AudioFormat.Builder()
                                                              .SetEncoding(Android.Media.Encoding.Pcm16bit)
                                                              .SetSampleRate(44100)
                                                              .SetChannelMask(ChannelOut.Mono)
                                                              .Build()
                                              )
                               .SetBufferSizeInBytes(beepSoundBytes.Length)
                               .SetTransferMode(AudioTrackMode.Stream)
                               .Build();
        }
        else
        { tone = new AudioTrack(Android.Media.Stream.Music,
                                44100,
                                ChannelOut.Mono,
                                Android.Media.Encoding.Pcm16bit,
                                beepSoundBytes.Length,
                                AudioTrackMode.Stream
                               );
        }
        // A playback rate of 88,200 Hz is twice the declared 44,100 Hz, so the click plays at
        // double speed, an octave higher, and lasts half as long.
        tone.SetPlaybackRate(88200);
        // The beep has its own static track, so releasing an old beep never cuts off a
        // notification or invalid sound still playing.
        Interlocked.Exchange(ref beepTone, tone)?.Release();
         
        if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
          tone.SetVolume(AudioTrack.MaxVolume);
        else
          tone.SetStereoVolume(AudioTrack.MaxVolume, AudioTrack.MaxVolume);
        tone.Play();
        // The whole click is written in one call into a buffer sized to hold it exactly.
        tone.Write(beepSoundBytes, 0, beepSoundBytes.Length);
      }
      catch (Java.Lang.RuntimeException)
      { }
      catch (Exception ex)
      { LogError(workflowContext, "AndroidPlatformSpecific::PlayBeepSound()", ex);
      }
    }

    public override void PlayInvalidSound(WorkflowContext workflowContext)
    { try
      { if (invalidSoundBytes.IsCollectionNullOrEmpty())
          invalidSoundBytes = EmbeddedAudios.GetAudioBytes(EmbeddedAudiosEnum.InvalidSound);
         
        // Follows the notification sound path with the invalid-sound bytes and its own static
        // track.
        AudioTrack tone;
        if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
        { tone = new AudioTrack.Builder()
                               .SetAudioAttributes(new AudioAttributes.Builder()
                                                                       .SetUsage(AudioUsageKind.Media)
                                                                       .SetContentType(AudioContentType.Sonification)
                                                                       .SetLegacyStreamType(Android.Media.Stream.Music)
                                                                       .Build()
                                                  )
                               .SetAudioFormat(new AudioFormat.Builder()
                                                              .SetEncoding(Android.Media.Encoding.Pcm8bit)
                                                              .SetSampleRate(EmbeddedAudios.SampleRateHz)
                                                              .SetChannelMask(ChannelOut.Mono)
                                                              .Build()
                                              )
                               .SetBufferSizeInBytes(invalidSoundBytes.Length)
                               .SetTransferMode(AudioTrackMode.Stream)
                               .Build();
        }
        else
        { tone = new AudioTrack(Android.Media.Stream.Music,
                                EmbeddedAudios.SampleRateHz,
                                ChannelOut.Mono,
                                Android.Media.Encoding.Pcm8bit,
                                invalidSoundBytes.Length,
                                AudioTrackMode.Stream
                               );
        }
        // Only the previous invalid-sound track is released here.
        Interlocked.Exchange(ref invalidTone, tone)?.Release();
         
        if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
          tone.SetVolume(AudioTrack.MaxVolume);
        else
          tone.SetStereoVolume(AudioTrack.MaxVolume, AudioTrack.MaxVolume);
        tone.Play();
        tone.Write(invalidSoundBytes, 0, invalidSoundBytes.Length);
      }
      catch (Java.Lang.RuntimeException)
      { }
      catch (Exception ex)
      { LogError(workflowContext, "AndroidPlatformSpecific::PlayInvalidSound()", ex);
      }
    }

    /// <summary>
    /// Holds one MediaPlayer per pathOrName key. Players stay in the dictionary after playback, so
    /// a later call with the same key starts the stored player again instead of opening the file.
    /// </summary>
    readonly ConcurrentDictionary<String, Android.Media.MediaPlayer> streamPlayers = new ConcurrentDictionary<String, Android.Media.MediaPlayer>();

    public override void PlayStream(String pathOrName,
                                    WorkflowContext workflowContext)
    { try
      { // already playing this stream ?
        // A stored player is started only when it is not playing at that moment. In both cases the
        // call returns without looking at the file system.
        if (streamPlayers.TryGetValue(pathOrName, out var mediaPlayer))
        { if (!mediaPlayer.IsPlaying)
            mediaPlayer.Start();
          return;
        }

        // The file is looked up in four places in turn: the path as given, then the file name
        // alone in the cache directory, in the engine's workflow directory and in the default
        // workflow directory. If none of them exists, the call returns silently without logging.
        var path = pathOrName;
        if (!File.Exists(path))
          path = Path.Combine(AndroidContext.Instance.CacheFilesDirectoryPath, Path.GetFileName(pathOrName));
        if (!File.Exists(path))
          path = Path.Combine(CommonModernContext.Instance.GetWorkFlowDirectoryPath(workflowContext.Engine), Path.GetFileName(pathOrName));
        if (!File.Exists(path))
          path = Path.Combine(CommonModernContext.Instance.DefaultWorkFlowDirectoryPath, Path.GetFileName(pathOrName));
        if (!File.Exists(path))
          return;

        mediaPlayer = new Android.Media.MediaPlayer();

        var file = new Java.IO.File(path);
        var inputStream = new Java.IO.FileInputStream(file);
        // The player reads from the stream's file descriptor and is prepared synchronously before
        // starting, so this call blocks until the media is ready.
        mediaPlayer.SetDataSource(inputStream.FD);
        mediaPlayer.Prepare();
        mediaPlayer.SetVolume(1.0f, 1.0f);
        mediaPlayer.Start();
        // TryAdd never replaces an entry. If another call stored a player for the same key first,
        // this player keeps playing but is not tracked.
        streamPlayers.TryAdd(pathOrName, mediaPlayer);
      }
      catch (Java.Lang.RuntimeException)
      { }
      catch (Exception ex)
      { LogError(workflowContext, "AndroidPlatformSpecific::PlayStream()", ex);
      }
    }

    /// <summary>
    /// Speaks through the bound background service. Blank text or a missing binder makes the call a
    /// no-op, and failures are logged as warnings instead of being thrown.
    /// </summary>
    public override void TextToSpeech(String text,
                                      WorkflowContext workflowContext)
    { try
      { if (AndroidContext.Instance.ServiceBinder != null && !text.IsNullOrWhiteSpace()) 
          AndroidContext.Instance.ServiceBinder.Service.SpeakText(text);
      }
      catch (Exception ex)
      { new WorkflowResponse(ex).LogAsWarn();
      }
    }

    ///////////////////////////////////////
    // 
    //   Network
    //
    ///////////////////////////////////////

    public override IWebProxy GetWebProxy()
    { var proxyHost = Java.Lang.JavaSystem.GetProperty("http.proxyHost");
      // Builds a proxy from the JVM's http.proxyHost and http.proxyPort system properties. A
      // trailing slash on the host is removed, so host "gateway/" with port "8080" gives
      // "gateway:8080", and the proxy bypasses local addresses. When either property is missing or
      // empty, null is returned.
      var proxyPort = Java.Lang.JavaSystem.GetProperty("http.proxyPort");
      if (!string.IsNullOrEmpty(proxyHost)) 
        proxyHost = proxyHost.TrimEnd('/');
      if ( !string.IsNullOrEmpty(proxyHost)
        && !string.IsNullOrEmpty(proxyPort)
         ) 
        return new System.Net.WebProxy(proxyHost + ":" + proxyPort, true);
      return null;
    }

    /// <summary>
    /// La mémoire disponible sur le terminal
    /// </summary>
    internal static Int64? GetDeviceRamSize()
    { try
      { var service = AndroidContext.GetAndroidContentContext().GetSystemService(Context.ActivityService);
        // Total memory comes from ActivityManager.MemoryInfo, in bytes. The result is null when
        // the service is not an ActivityManager or when any call throws.
        if (service is Android.App.ActivityManager activityManager)
        { var memInfo = new Android.App.ActivityManager.MemoryInfo();
          activityManager.GetMemoryInfo(memInfo);
          return memInfo.TotalMem;
        }
      }
      catch (Exception ex)
      { }
      return null;
    }

    /// <summary>
    /// Retourne true si le terminal a une connexion à internet, false sinon
    /// </summary>
    public override Boolean HasInternetConnection()
    { try
      { var service = AndroidContext.GetAndroidContentContext().GetSystemService(Context.ConnectivityService);
        // On API 29 and later the capabilities of the active network decide; older versions use
        // ActiveNetworkInfo.IsConnected. The finally block disposes the connectivity wrapper on
        // every return path.
        if ( service is ConnectivityManager connectivity
          )
        {  try
           { if (Build.VERSION.SdkInt >= BuildVersionCodes.Q)
             { var capabilities = connectivity.GetNetworkCapabilities(connectivity.ActiveNetwork);  // target 29 --- 30;
               // With no active network the capabilities are null, giving false. Only cellular or
               // Wi-Fi transports count, so an Ethernet-only connection, for example, reports
               // false.
               if (capabilities == null)
                 return false;
               if (capabilities.HasTransport(TransportType.Cellular))
                 return true;
               else
               if (capabilities.HasTransport(TransportType.Wifi))
                 return true;
             }
             else
             { var networkInfo = connectivity.ActiveNetworkInfo;  // obsolete with target 29 --- 30
               // A null network info means there is no active network, and the method falls
               // through to false.
               if (networkInfo != null)
                 return networkInfo.IsConnected;
             }
             return false;
           }
           finally
           { connectivity.SafeDispose();
           }
        }
        // The outer catch answers true on any failure, so an exception while querying connectivity
        // is treated as being online.
        return false;
      }
      catch (Exception ex)  // on assume qu'il y a de l'internet
      { return true;
      }
    }

    /// <summary>
    /// Envoie la requête avec des json en json en paramètre, retourne la réponse dans un tableau d'octets.
    /// Affiche un écran d'attente.
    /// N'utilise pas un try wf !! Attention !!!!
    /// </summary>
    public override WorkflowResponse<IHttpResponseWrapper<Byte[]>> SendRequestReturnBytes(HttpBodyRequestParameter httpRequest, WorkflowContext workflowContext)
    { WaitScreenDialog waitScreen = null;
      // A cancellable wait screen and a token source are created only when the request asks for a
      // wait screen with a cancel button. Otherwise the token source stays null and the base
      // request runs with nothing able to cancel it.
      try
      { CancellationTokenSource cts = null;
        if (httpRequest.WaitScreenWithCancelButton)
        { waitScreen = new WaitScreenDialog(workflowContext, true);
          cts = new CancellationTokenSource();
          // The cancel handler starts the cancellation on a pool thread through CallInSilent, so
          // the dialog's handler returns at once.
          waitScreen.Canceled += () => System.Threading.Tasks.Task.Run(() => MiscTools.CallInSilent(() => cts.Cancel(), false, workflowContext));
          // ShowAsync is called without waiting on it, so the request starts while the screen may
          // still be appearing.
          waitScreen.ShowAsync(workflowContext);
        }
        // The finally block disposes the wait screen after the base request returns, whether it
        // succeeded, failed or threw.
        return base.DoJsonRequestReturnBytes(httpRequest, cts);
      }
      finally
      { waitScreen?.SafeDispose();
      }
    }

    /// <summary>
    /// Envoie la requête avec des json en json en paramètre, retourne la réponse dans un string.
    /// Affiche un écran d'attente.
    /// N'utilise pas un try wf !! Attention !!!!
    /// </summary>
    public override WorkflowResponse<IHttpResponseWrapper<String>> SendRequest(HttpBodyRequestParameter httpRequest, WorkflowContext workflowContext)
    { WaitScreenDialog waitScreen = null;
      // Same flow as SendRequestReturnBytes, ending in the base string variant of the JSON
      // request.
      try
      { CancellationTokenSource cts = null;
        if (httpRequest.WaitScreenWithCancelButton)
        { waitScreen = new WaitScreenDialog(workflowContext, true);
          cts = new CancellationTokenSource();
          waitScreen.Canceled += () => System.Threading.Tasks.Task.Run(() => MiscTools.CallInSilent(() => cts.Cancel(), false, workflowContext));
          waitScreen.ShowAsync(workflowContext);
        }
        // SendRequestNoReturn reuses this method and only rewraps its response.
        return base.DoJsonRequest(httpRequest, cts);
      }
      finally
      { waitScreen?.SafeDispose();
      }
    }

    /// <summary>
    /// Envoie la requête avec des json en json en paramètre, retourne la réponse uniquement si elle est en erreur.
    /// Affiche un écran d'attente.
    /// N'utilise pas un try wf !! Attention !! juste pour les modals !
    /// </summary>
    public override WorkflowResponse<IHttpResponseWrapper> SendRequestNoReturn(HttpBodyRequestParameter httpRequest, WorkflowContext workflowContext)
    { return new WorkflowResponse<IHttpResponseWrapper>(SendRequest(httpRequest, workflowContext));
    }

    /// <summary>
    /// Envoie en POST les bytes.
    /// Affiche un écran d'attente.
    /// </summary>
    WorkflowResponse<IHttpResponseWrapper<String>> UploadBytes(HttpRequestParameter httpRequest, Byte[] bytes, WorkflowContext workflowContext)
    { WaitScreenDialog waitScreen = null;
      // Private helper shared by both multipart uploads. It handles the wait screen and
      // cancellation like SendRequest, then DoUploadBytes posts the bytes.
      try
      { CancellationTokenSource cts = null;
        if (httpRequest.WaitScreenWithCancelButton)
        { waitScreen = new WaitScreenDialog(workflowContext, true);
          cts = new CancellationTokenSource();
          waitScreen.Canceled += () => System.Threading.Tasks.Task.Run(() => MiscTools.CallInSilent(() => cts.Cancel(), false, workflowContext));
          waitScreen.ShowAsync(workflowContext);
        }
        return DoUploadBytes(httpRequest, bytes, cts);
      }
      finally
      { waitScreen?.SafeDispose();
      }
    }

    /// <summary>
    /// Envoie en POST les bytes.
    /// N'utilise pas un try wf !! Attention !!!!
    /// </summary>
    public override WorkflowResponse<IHttpResponseWrapper<String>> UploadBytesMultipart(HttpRawUploadRequestParameter httpRequest, WorkflowContext workflowContext)
    { return UploadBytes(httpRequest, httpRequest.Bytes, workflowContext);
    }

    /// <summary>
    /// Envoie en POST le contenu du fichier.
    /// N'utilise pas un try wf !! Attention !!!!
    /// </summary>
    public override WorkflowResponse<IHttpResponseWrapper<String>> UploadFileMultipart(HttpFileUploadRequestParameter httpRequest, WorkflowContext workflowContext)
    { try
      { var contents = GetFileContents(httpRequest.LocalPath, workflowContext);
        // The file is read into a byte array before the upload starts. A read failure becomes a
        // failed response instead of an exception.
        return UploadBytes(httpRequest, contents, workflowContext);
      }
      catch (Exception ex)
      { return new WorkflowResponse<IHttpResponseWrapper<String>>(ex);
      }
    }

    ///////////////////////////////////////
    // 
    //   Service-daemon
    //
    ///////////////////////////////////////
    public override void StartRoutineAsBackgroundService(BackgroundWorkerContext context)
    { AndroidContext.Instance.ServiceBinder.Service.StartBackgroundTask(context.TaskInstance);
    }

    /// <summary>
    /// Tag placed on the radial menu view so that DisplayRadialMenu can find and remove a menu left
    /// by an earlier call. This keeps at most one such menu in the root layout at a time.
    /// </summary>
    const int SfRadialMenuTag = 424242;

    /// <summary>
    /// Affiche un menu circulaire, avec l'image si il y a au centre.
    /// </summary>
    public override IWorkflowResponse DisplayRadialMenu(IRadialMenu radialMenu, WorkflowContext workflowContext)
    { var result = AndroidContext.Instance.RunOnUiThread(() =>
      {  var rootLayout = (FrameLayout)AndroidContext.Instance.MainActivity.Window.DecorView.RootView.FindViewById(2131231177);

         // A menu still shown from a previous call is removed before the new one is built.
         var currentMenu = rootLayout.FindViewWithTag(SfRadialMenuTag);
         if (currentMenu != null)
         { rootLayout.RemoveView(currentMenu);
         }

         // The menu is centred on the sender's root control when that control is an Android view.
         // Otherwise it is centred on the whole root layout, taken at origin 0,0.
         var sourceWidth = rootLayout.Width;
         var sourceHeight = rootLayout.Height;
         var sourceLocation = new Int32[] { 0, 0 };

         if (workflowContext.Sender.RootControl is View control)
         { sourceWidth = control.Width;
           sourceHeight = control.Height;
           control.GetLocationInWindow(sourceLocation);
         }

         ImageView imageView = null;
         // The centre image is created only when the menu declares an image type other than Aucun;
         // otherwise CenterButtonView stays null.
         if (radialMenu.GetImageType(workflowContext) != EmbeddedMediasEnum.Aucun)
         { imageView = new ImageView(rootLayout.Context);
           imageView.SetImageBitmap(radialMenu.GetWorkflowImage(workflowContext));
           imageView.SetScaleType(ImageView.ScaleType.FitCenter);
           imageView.CropToPadding = true;
           // A padding of 5 converted through PixelToSp is applied on all four sides of the centre
           // image.
           var padding = (Int32)MathAndUnitTools.PixelToSp(5);
           imageView.SetPadding(padding, padding, padding, padding);
         }

         var menu = new SfRadialMenu(rootLayout.Context)
                    { Tag = SfRadialMenuTag,
                      EnableRotation = false,
                      IsDragEnabled = false,
                      SeparatorColor = radialMenu.GetComputedItemSeparatorColor(workflowContext).GetColor(),
                      SeparatorThickness = 3.ConvertFromPxToDip(),
                      CenterButtonBackground = radialMenu.GetComputedCenterButtonBackgroundColor(workflowContext).GetColor(),
                      CenterButtonBorderColor = radialMenu.GetComputedCenterButtonBorderColor(workflowContext).GetColor(),
                      CenterButtonBorderThickness = 3.ConvertFromPxToDip(),
                      OuterRimColor = radialMenu.GetComputedCenterButtonBorderColor(workflowContext).GetColor(),
                      CenterButtonView = imageView,
                      RimColor = Android.Graphics.Color.DarkBlue,
                      RimRadius = 90,
                      CenterButtonRadius = 20,
                      OuterRimThickness = 1
                    };
         // The menu is a fixed 500 by 500 square, and subtracting 250 from the source centre
         // places its middle on that centre. For a source at x 100, y 300 with width 200 and
         // height 80, the margins are 100 + 100 - 250 = -50 and 40 - 250 + 300 = 90.
         menu.LayoutParameters = new FrameLayout.LayoutParams(500, 500)
                                 { LeftMargin = sourceLocation[0] + sourceWidth / 2 - 250,
                                   TopMargin = sourceHeight / 2 - 250 + sourceLocation[1],
                                 };

         // Losing focus closes the menu and removes it from the layout; gaining focus is ignored.
         menu.FocusChange += (s, e) =>
         { if (e.HasFocus)
             return;
           menu.IsOpen = false;
           rootLayout.RemoveView(menu);
         };

         // A Closed event also removes the view, so a closed menu does not stay in the layout.
         menu.Closed += (s, e) =>
         { menu.IsOpen = false;
           rootLayout.RemoveView(menu);
         };

         foreach (var radialMenuItem in radialMenu.Items)
         { var radialMenuItemControl = new SfRadialMenuItem(rootLayout.Context)
                                       { BackgroundColor = radialMenuItem.ComputedBackgroundColor.GetColor(),
                                         Background = new Android.Graphics.Drawables.BitmapDrawable(AndroidContext.Instance.MainActivity.Resources,
                                                                                                    radialMenuItem.GetWorkflowImage(workflowContext)
                                                                                                   )
                                       };
           // Tapping an item runs its Click on a background task and closes the menu at once,
           // without waiting for the action to finish.
           radialMenuItemControl.ItemTapped += (s, e) =>
                                               { MiscTools.RunTask(() => radialMenuItem.Click(), "item clic");
                                                 menu.IsOpen = false;
                                                 rootLayout.RemoveView(menu);
                                               };
           menu.Items.Add(radialMenuItemControl);
         }

         // The menu is added and opened inside the same UI-thread call. A failure there is
         // returned as the response; otherwise the method reports success.
         rootLayout.AddView(menu);
         menu.IsOpen = true;
      }, false);
      if (!result.Succeeded)
        return result;
      return new WorkflowResponse(true);
    }

    /// <summary>
    /// Ouvre ou ferme le Gtid (burger menu)
    /// </summary>
    public override IWorkflowResponse ToggleBurgerMenu(WorkflowContext workflowContext)
    { return MiscTools.ThrowableMethodToWorkflowResponse(() =>
      { if (!WorkflowEngine.PlatformSpecific.IsBurgerMenuSupported())
          return;

        // Nothing happens unless the current fragment is an AndroidWorkflowFragment with
        // navigation available. The OS check just above skips the UI call entirely on versions
        // without burger menu support, and the method still succeeds in that case.
        AndroidContext.Instance.RunOnUiThread(() =>
        { if (AndroidContext.Instance?.GetCurrentFragment() is AndroidWorkflowFragment fragmentWithGtid && fragmentWithGtid.IsNavigationAvailable)
          { fragmentWithGtid.navigationDrawer.ToggleDrawer();
          }
        }, false).EnsureSuccess(workflowContext); 
      });
    }

    /// <summary>
    /// Retourne true si le control est visible, false sinon
    /// </summary>
    public override Boolean IsControlVisible(Object control)
    { var toReturn = false;
      // The visibility is read on the UI thread into a captured local, which is returned after
      // RunOnUiThread comes back. The control must be an Android View, or the cast throws. Only
      // Visible counts, so Invisible and Gone both give false.
      AndroidContext.Instance.RunOnUiThread(() =>
      { toReturn = ((View)control).Visibility == ViewStates.Visible;
      }, false).EnsureSuccess();
      return toReturn;
    }

    /// <summary>
    /// Retourne la hauteur du control
    /// </summary>
    public override Int32 GetControlHeight(Object control)
    { var toReturn = 0;
      // Returns the laid-out height in pixels, which stays 0 until the view has been through
      // layout.
      AndroidContext.Instance.RunOnUiThread(() =>
      { toReturn = ((View)control).Height;
      }, false).EnsureSuccess();
      return toReturn;
    }

    /// <summary>
    /// Défini la hauteur du control
    /// </summary>
    public override void SetControlHeight(Object control, Int32 height)
    { AndroidContext.Instance.RunOnUiThread(() =>
      { var androidControl = (View)control;
        // Existing layout params are changed in place and keep their type. A view with no params
        // gets LinearLayout params that fill the parent's width and use the requested height.
        if (androidControl.LayoutParameters != null)
        { androidControl.LayoutParameters.Height = height;
          return;
        }
        androidControl.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, height);
      }, false).EnsureSuccess();
    }

    /// <summary>
    /// Retourne le top du control en pixels
    /// </summary>
    public override Int32 GetControlTop(Object control)
    { var toReturn = 0;
      // Top is the view's position relative to its parent, in pixels.
      AndroidContext.Instance.RunOnUiThread(() =>
      { toReturn = ((View)control).Top;
      }, false).EnsureSuccess();
      return toReturn;
    }

    /// <summary>
    /// Défini le top du control en pixels
    /// </summary>
    public override void SetControlTop(Object control, Int32 top)
    { AndroidContext.Instance.RunOnUiThread(() =>
      { ((View)control).Top = top;
      }, false).EnsureSuccess();
    }

    /// <summary>
    /// Any orientation other than Paysage requests portrait. The requested orientation is written
    /// only when it differs from the current request.
    /// </summary>
    public override void ChangeDeviceOrientation(DeviceOrientationEnum orientation)
    { if (orientation == DeviceOrientationEnum.Paysage)
      { if (AndroidContext.Instance.MainActivity.RequestedOrientation != Android.Content.PM.ScreenOrientation.Landscape)
          AndroidContext.Instance.MainActivity.RequestedOrientation = Android.Content.PM.ScreenOrientation.Landscape;
      }
      else
      { if (AndroidContext.Instance.MainActivity.RequestedOrientation != Android.Content.PM.ScreenOrientation.Portrait)
          AndroidContext.Instance.MainActivity.RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
      }
    }

    /// <summary>
    /// Affiche l'écran d'attente jusqu'à la fin de la méthode.
    /// </summary>
    public override IWorkflowResponse<IBusySection> CreateBusySection(WorkflowContext workflowContext)
    {  var result = new WaitScreenDialog(workflowContext, false);
       // The wait dialog is shown without waiting and returned as the busy section; nothing here
       // closes it, so the caller holds it.
       result.ShowAsync(workflowContext);
       return new WorkflowResponse<IBusySection>()
              { Succeeded = true,
                Data = result
              };
    }

    /// <summary>
    /// Schedules a relaunch of the app's own launch intent after delaySecond, converted by
    /// SecondToMs for PostDelayed. It runs on a handler bound to the context's looper. ClearTop
    /// closes any activities above the target in the task. If no launch intent can be resolved, the
    /// posted action just returns. The catch below only covers scheduling; errors inside the
    /// delayed action are not caught here.
    /// </summary>
    public override void RestartApplication(UInt32 delaySecond,
                                            WorkflowContext workflowContext)
    { AndroidContext.Instance.RunOnUiThread(() =>
      { var handle = new Handler(AndroidContext.GetLooper());
        try
        { handle.PostDelayed(() =>
          { var launchIntent = AndroidContext.Instance.MainActivity.PackageManager?.GetLaunchIntentForPackage(AndroidContext.Instance.MainActivity.PackageName);
            if (launchIntent == null)  // une erreur est survenue !!!
              return;
            launchIntent.AddFlags(ActivityFlags.ClearTop);
            AndroidContext.Instance.MainActivity.StartActivity(launchIntent);
          }, (Int32)delaySecond.SecondToMs());
        }
        catch (Exception ex)
        { LogError(workflowContext, "AndroidPlatformSpecific::RestartApplication()", ex);
          ((IPlatformSpecificForms)WorkflowEngine.PlatformSpecific).ModalErrorMessageBox("Une erreur est survenue lors de la fermeture de l'application. Veuillez la relancer.", 2131427328.ToString(), workflowContext);
        }
      }, false).EnsureSuccess(workflowContext);
    }

    /// <summary>
    /// Quitte l'application.
    /// </summary>
    /// <param name="forced">si true, quitte l'application sans passer par les étapes normales du cycle de vie de l'application</param>
    public override void ApplicationExit(Boolean forced)
    { try
      { applicationExitInvoked = true;
        AndroidContext.Instance.MainActivity.Finish();
      }
      catch 
      { Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
        applicationExitInvoked = false;
      }
    }
    /// <summary>
    /// Static flag raised by ApplicationExit just before it finishes the main activity.
    /// </summary>
    internal static bool applicationExitInvoked = false;

    /// <summary>
    /// Ouvre une boîte de MessageBox avec deux boutons de libellés indiqués et attend la réponse de l'utilisateur
    /// </summary>
    public override IWorkflowResponse<Boolean> ModalYesNoMessageBox(String question,
                                                                    String title,
                                                                    String yesText,
                                                                    String noText,
                                                                    WorkflowContext workflowContext)
    { return new WorkflowResponse<Boolean>
           { Succeeded = true,
             Data = Tools.MessageBox.ModalYesNoMessageBox(question, title, yesText, noText)
           };
    }
    
    /// <summary>
    /// Ouvre une MessageBox avec un bouton OK
    /// </summary>
    public override IWorkflowResponse ModalInfoMessageBox(String message,
                                                          String title,
                                                          WorkflowContext workflowContext)
    { Tools.MessageBox.ModalInfoMessageBox(message, title, EmbeddedLocalization.GetTranslation("Dispatch.Shared.Basics.OK", workflowContext));
      // The box is shown with a localized OK label, and the response is always a success, whatever
      // the user does.
      return new WorkflowResponse(true);
    }
    
    /// <summary>
    /// Ouvre une MessageBox avec un bouton OK
    /// </summary>
    public override IWorkflowResponse ModalErrorMessageBox(String message,
                                                           String title,
                                                           WorkflowContext workflowContext)
    { Tools.MessageBox.ModalErrorMessageBox(message, title, EmbeddedLocalization.GetTranslation("Dispatch.Shared.Basics.OK", workflowContext));
      // Same as the info box but shown as an error, again always reporting success.
      return new WorkflowResponse(true);
    }

    ///////////////////////////////////////
    // 
    //   Formulaire
    //
    ///////////////////////////////////////
    /// <summary>
    /// Ouvre un endroit ou afficher un formulaire et affiche le formulaire.
    /// </summary>
    public override IWorkflowResponse DisplayForm(DisplayFormParameters parameters)
    { IWorkflowResponse toReturn = null;
      // The fragment is created on the UI thread and handed to the form's Show as its instance.
      // Only a build that succeeded and did not stop the UI is displayed: as a dialog when the
      // form is modal, otherwise in place of the current fragment.
      var commonResult = MiscTools.ThrowableMethodToWorkflowResponse(() =>
      { AndroidWorkflowFragment newFragment = null;
        AndroidContext.Instance.RunOnUiThread(() => newFragment = new AndroidWorkflowFragment(parameters.Engine, parameters.Menu), false).EnsureSuccess(parameters);
        var fBuildResult = parameters.Form.Show(new BuildParameters(parameters) { FormInstance = newFragment, Menu = parameters.Menu });
        if (fBuildResult.Succeeded && !fBuildResult.StopUserInterface)
        { if (parameters.Form.Modal)
            toReturn = DisplayModalForm(parameters, newFragment);
          else
            toReturn = DisplayRegularForm(parameters, newFragment);
        }
        // The build response replaces the display response unless the display failed, so a display
        // failure is what the caller sees. When nothing was displayed, the build response is
        // returned.
        if (toReturn == null || toReturn.Succeeded)
          toReturn = fBuildResult;
      });
      // If the lambda throws before toReturn is set, toReturn is still null and the wrapper's own
      // response is returned.
      return toReturn ?? commonResult;
    }

    /// <summary>
    /// Fragments are switched only when the screen's current form name equals this form's name,
    /// using the form's transition animation. Otherwise the method succeeds without changing what
    /// is shown.
    /// </summary>
    static IWorkflowResponse DisplayRegularForm(DisplayFormParameters parameters, AndroidWorkflowFragment newFragment)
    { if (parameters.Screen.FormName == parameters.Form.Name)
      { var result = AndroidContext.Instance.RunOnUiThread(() => AndroidContext.Instance.SwitchFragment(newFragment, false, parameters.Form.TransitionAnimation), false);
        if (!result.Succeeded)
          return result;
      }
      return new WorkflowResponse() { Succeeded = true };
    }

    /// <summary>
    /// Fails without showing anything when there is no main activity, when it is finishing, or when
    /// the form is not a FlowForm.
    /// </summary>
    static IWorkflowResponse DisplayModalForm(DisplayFormParameters parameters, AndroidWorkflowFragment newFragment)
    { if (AndroidContext.Instance.MainActivity == null || AndroidContext.Instance.MainActivity.IsFinishing || !(parameters.Form is FlowForm genericForm))
        return new WorkflowResponse() { Succeeded = false };
      currentMultiScanner?.Cancel();  // formulaire modale à l'écran, on ferme le lecteur de codebarres si ouvert
      // The fragment's main view is wrapped in a dialog fragment stored in the form's Dialog
      // property. It is then shown on the UI thread through the activity's support fragment
      // manager under the tag "modalForm".
      genericForm.Dialog = new ModalFormDialogFragment(newFragment.MainView, genericForm);
      var result = AndroidContext.Instance.RunOnUiThread(() => genericForm.Dialog?.Show(AndroidContext.Instance.MainActivity.SupportFragmentManager, "modalForm"), false);
      if (!result.Succeeded)
        return result;
      return new WorkflowResponse() { Succeeded = true };
    }

    /// <summary>
    /// Affiche les propriétés d'un objet dans une liste.
    /// Surtout utilisé par les développeurs.
    /// </summary>
    public override IWorkflowResponse ShowObject(Object obj, WorkflowContext workflowContext)
    { try
      { var propertyListFragment = new ObjectPropertiesFragment(obj);
        // The property fragment is built on the calling thread, and only the switch runs on the UI
        // thread. This switch passes true to SwitchFragment, as the account management and logs
        // screens do, while the authentication and first-launch switches pass false.
        var result = AndroidContext.Instance.RunOnUiThread(() => AndroidContext.Instance.SwitchFragment(propertyListFragment, true), false);
        if (!result.Succeeded)
          return result;
        return new WorkflowResponse(true);
      }
      catch (Exception ex)
      { LogError(workflowContext, "AndroidPlatformSpecific::ShowObject()", ex);
        return new WorkflowResponse(ex);
      }
    }

    /// <summary>
    /// Change le fragment actuellement affiché par l'écran d'authentification
    /// </summary>
    public override IWorkflowResponse SwitchToStandardAuthState(WorkflowContext workflowContext)
    { var result = AndroidContext.Instance.RunOnUiThread(() => 
      { var fragment = new AuthenticationFragment(workflowContext.Engine);
        // The fragment is created and switched inside one UI-thread call. A failure there is
        // returned; otherwise the method reports success.
        AndroidContext.Instance.SwitchFragment(fragment, false);
      }, false);
      if (!result.Succeeded)
        return result;
      return new WorkflowResponse(true);
    }

    /// <summary>
    /// Change le fragment actuellement affiché pour le premier lancement
    /// </summary>
    public override IWorkflowResponse SwitchToFirstLaunch(WorkflowContext workflowContext)
    { var result = AndroidContext.Instance.RunOnUiThread(() => 
      { var fragment = new FirstLaunchFragment(workflowContext.Engine);
        // Same pattern as the authentication switch, with the first-launch fragment for the
        // caller's engine.
        AndroidContext.Instance.SwitchFragment(fragment, false);
      }, false);
      if (!result.Succeeded)
        return result;
      return new WorkflowResponse(true);
    }

    /// <summary>
    /// Affiche le menu caché
    /// </summary>
    public override IWorkflowResponse SwitchToHiddenMenu(WorkflowContext workflowContext)
    { var result = AndroidContext.Instance.RunOnUiThread(() =>
      { var fragment = new HiddenOptionsFragment(workflowContext.Engine);
        // Same pattern again, with the hidden options fragment and false passed to SwitchFragment.
        AndroidContext.Instance.SwitchFragment(fragment, false);
      }, false);
      if (!result.Succeeded)
        return result;
      return new WorkflowResponse(true);
    }

    /// <summary>
    /// Affiche l'écran accueillant la gestion des comptes
    /// </summary>
    public override IWorkflowResponse SwitchToAccountManagement(WorkflowContext workflowContext)
    { var result = AndroidContext.Instance.RunOnUiThread(() =>
      { var fragment = new AccountManagementFragment(workflowContext.Engine);
        // Account management passes true to SwitchFragment, unlike the authentication,
        // first-launch and hidden-menu switches.
        AndroidContext.Instance.SwitchFragment(fragment, true);
      }, false);
      if (!result.Succeeded)
        return result;
      return new WorkflowResponse(true);
    }

    /// <summary>
    /// Affiche l'écran accueillant la gestion d'un compte spécifique
    /// </summary>
    public override IWorkflowResponse SwitchToEditAccount(WalletAccount account)
    { try
      { if (account == null)
          throw new ArgumentNullException(nameof(account));
        // Argument and lookup failures are thrown and caught below, so the caller always gets a
        // response. The edit fragment is shown only after OpenEditAccount succeeds, and in that
        // case the UI-thread result itself is returned.
        var accountEngine = WorkflowManager.FindEngineFromWalletAccount(account);
        if (accountEngine == null)
          throw new InvalidOperationException("No Engine found from wallet account '" + account.LicenseCode + "'");  
        var result = accountEngine.OpenEditAccount();
        if (result.Succeeded)
        { return AndroidContext.Instance.RunOnUiThread(() =>
          { var fragment = new CreateAccountFragment(accountEngine, account);
            AndroidContext.Instance.SwitchFragment(fragment, true);
          }, false);
        }
        return result;
      }
      catch (Exception ex)
      { return new WorkflowResponse(ex) ;
      }
    }

    /// <summary>
    /// Succeeded is always true, and whatever ModalChooseItemBox returns becomes Data.
    /// </summary>
    public override IWorkflowResponse<ListItemViewModel> ChooseItemForm(List<ListItemViewModel> list,
                                                                        WorkflowContext workflowContext)
    { return new WorkflowResponse<ListItemViewModel> { Data = Tools.MessageBox.ModalChooseItemBox(list, false), Succeeded = true };
    }

    /// <summary>
    /// A null answer from the input box is reported as cancelled by the user but still as a
    /// success, so callers must check CanceledByUser rather than Succeeded.
    /// </summary>
    public override IWorkflowResponse<String> ModalInputBox(String instruction,
                                                            String title,
                                                            Boolean mandatory,
                                                            WorkflowContext workflowContext)
    { var result = Tools.MessageBox.ModalInputMessageBox(instruction, title, mandatory, workflowContext);
      return  new WorkflowResponse<String>() { Succeeded = true, CanceledByUser = result == null, Data = result };
    }

    /// <summary>
    /// The PDF control needs Lollipop or later, and CanConvertImageToPdf reuses this same check.
    /// </summary>
    public override Boolean CanUsePdfControl()
    { return Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop;
    }

    /// <summary>
    /// Affiche un message temporaire
    /// </summary>
    public override IWorkflowResponse DisplayPopup(ShowPopup popup, WorkflowContext workflowContext)
    { if (popup == null)
        throw new ArgumentNullException(nameof(popup));
      // A null popup throws ArgumentNullException before the wrapper, so it reaches the caller as
      // an exception rather than as a failed response. Everything below runs inside the wrapper.
      return MiscTools.ThrowableMethodToWorkflowResponse(() =>
      { // This notification manager will allow us to call our notification when we want to.
        var notificationManager = Android.Support.V4.App.NotificationManagerCompat.From(AndroidContext.GetAndroidContentContext());
        // A null compat manager gives a failed response with a message instead of an exception.
        if (notificationManager == null)
          return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "Fail to get NotificationManager service" };

        try
        {
          // Popups that implement IDisplayNotification build and post their own notification with
          // the compat manager; the finally block still disposes it.
          if (popup is IDisplayNotification displayNotification)
            return displayNotification.DisplayNotification(notificationManager);

          // Instantiate the builder.
          var builder = new Android.Support.V4.App.NotificationCompat.Builder(AndroidContext.GetAndroidContentContext(), "Alerting");

          // Define the notification settings.
          builder.SetAutoCancel(true);
          // The notification uses maximum priority and cancels itself when tapped. Title and text
          // come from the popup, and the big-text style shows the full contents when expanded.
          builder.SetPriority(Android.Support.V4.App.NotificationCompat.PriorityMax);
          builder.SetContentTitle(popup.GetTitle(workflowContext));
          builder.SetContentText(popup.GetContents(workflowContext));
          var style = new Android.Support.V4.App.NotificationCompat.BigTextStyle();
          style.BigText(popup.GetContents(workflowContext));
          style.SetBigContentTitle(popup.GetTitle(workflowContext));
          builder.SetStyle(style);
          // Explicitly create a new channel since API level 26, otherwise notification doesn't wake screen
          if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
          { var channel = new Android.App.NotificationChannel("Alerting", "Alerting", Android.App.NotificationImportance.Max)
                          { Description = "Alerting"
                          };
            // On API 26 and later the builder is bound to the "Alerting" channel. The channel is
            // created with maximum importance, public lock-screen visibility, vibration, lights,
            // badge and do-not-disturb bypass. Creating a channel that already exists does not
            // change its importance.
            builder.SetChannelId("Alerting");
            channel.LockscreenVisibility = Android.App.NotificationVisibility.Public;
            channel.EnableVibration(true);
            channel.EnableLights(true);
            channel.SetShowBadge(true);
            channel.SetBypassDnd(true);
            var notifManager = (Android.App.NotificationManager)AndroidContext.GetAndroidContentContext().GetSystemService(Context.NotificationService);
            notifManager.CreateNotificationChannel(channel);
          }
          builder.SetSmallIcon(2131165320);
          builder.SetTicker(popup.GetTitle(workflowContext));
          builder.SetDefaults((Int32)Android.App.NotificationDefaults.All);
          // Tapping the notification starts the main activity with its current intent and request
          // code 0. The notification posted below takes the tick count cast to Int32 as its id, so
          // each popup normally gets its own id and does not replace an earlier one.
          if (Build.VERSION.SdkInt >= BuildVersionCodes.S)  // obligatoire en targetSdkVersion "31"
            builder.SetContentIntent(Android.App.PendingIntent.GetActivity(AndroidContext.GetAndroidContentContext(), 0, AndroidContext.Instance.MainActivity.Intent, Android.App.PendingIntentFlags.Mutable));
          else
            builder.SetContentIntent(Android.App.PendingIntent.GetActivity(AndroidContext.GetAndroidContentContext(), 0, AndroidContext.Instance.MainActivity.Intent, 0));

          // Build the notification and show it.
          notificationManager.Notify((Int32)DateTime.Now.Ticks, builder.Build());

          return new WorkflowResponse(true);
        }
        finally
        { notificationManager.SafeDispose();
        }
      });
    }

    ///////////////////////////////////////
    // 
    //   Show log
    //
    ///////////////////////////////////////
    /// <summary>
    /// Affiche les logs
    /// </summary>
    public override IWorkflowResponse ShowLogs(WorkflowContext workflowContext)
    { try
      { var result = AndroidContext.Instance.RunOnUiThread(() =>
        { var fragment = new LogsFragment(workflowContext.Engine);
          // The logs fragment is switched in on the UI thread with true passed to SwitchFragment.
          // A failure there, or any exception, is logged and returned.
          AndroidContext.Instance.SwitchFragment(fragment, true);
        }, false);
        if (!result.Succeeded)
          return result;
        return new WorkflowResponse(true);
      }
      catch (Exception ex)
      { LogError(workflowContext, "AndroidPlatformSpecific::ShowLogs()", ex);
        return new WorkflowResponse(ex);
      }
    }

    /// <summary>
    /// Attend que l'expression entrée en paramètre retourne false avant de retourner la main à l'utilisateur
    /// En plus, peut être annulé par l'utilisateur
    /// </summary>
    public override IWorkflowResponse WaitUntilWithCancel(String expr,
                                                          String text,
                                                          WorkflowContext workflowContext)
    { return MiscTools.ThrowableMethodToWorkflowResponse(() =>
      { if (!expr.ExpressionIsTrue(workflowContext))
          return new WorkflowResponse(true);
        // If the expression is already false, the method returns before this point without showing
        // anything. Otherwise the wait screen is shown and the expression is evaluated again every
        // 200 ms until it turns false or the user cancels.
        using (var busyScreen = new WaitScreenDialog(workflowContext, true, text))
        { busyScreen.ShowAsync(workflowContext);
          Boolean cond;
          do
          { cond = expr.ExpressionIsTrue(workflowContext);
            // The non-short-circuit & evaluates both operands. No wait happens after the last
            // evaluation, so a change from true to false ends the loop within about 200 ms.
            if (!busyScreen.IsCanceled & cond)
              WorkflowEngine.PlatformSpecific.Wait(200);
          } while (!busyScreen.IsCanceled & cond);
          // Cancellation wins even if the expression turned false in the same pass, and is
          // reported as a failed, user-cancelled user error. The using block disposes the wait
          // screen on both paths.
          if (busyScreen.IsCanceled)
            return new WorkflowResponse() { Succeeded = false, CanceledByUser = true, IsUserError = true };
          return new WorkflowResponse(true);
        }
      });
    }


    ///////////////////////////////////////
    // 
    //   SoftKeyBar
    //
    ///////////////////////////////////////
    /// <summary>
    /// Cache le clavier à l'écran
    /// </summary>
    public override void HideSoftKeyBoard()
    { try
      { var inputMethodManager = (Android.Views.InputMethods.InputMethodManager)AndroidContext.GetAndroidContentContext().GetSystemService(Context.InputMethodService);
        // The manager wrapper is disposed after the keyboard is hidden from the decor view's
        // window. Failures are logged as warnings, not thrown.
        using (inputMethodManager)
          inputMethodManager.HideSoftInputFromWindow(AndroidContext.Instance.MainActivity.Window.DecorView.RootView.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
      }
      catch (Exception ex)
      { new WorkflowResponse(ex).LogAsWarn();
      }
    }

    /// <summary>
    /// L'OS propose il un menu burger ?
    /// </summary>
    public override Boolean IsBurgerMenuSupported()
    { // >= 17
      // ToggleBurgerMenu returns early when this check is false.
      return Build.VERSION.SdkInt >= BuildVersionCodes.JellyBeanMr1;
    }

    /// <summary>
    /// L'OS propose il un menu radial ?
    /// </summary>
    public override Boolean IsRadialMenuSupported()
    { // >= 17
      // Uses the same API threshold as IsBurgerMenuSupported.
      return Build.VERSION.SdkInt >= BuildVersionCodes.JellyBeanMr1;
    }

    static Android.Net.Uri GetIntentUriNavigation(NavigationSoftwareEnum navigationSoftware, Decimal latitute, Decimal longitude)
    { var latitudeString = latitute.ToStringUsingEnglishCulture();
      var longitudeString = longitude.ToStringUsingEnglishCulture();
      switch (navigationSoftware)
      { case NavigationSoftwareEnum.GoogleMaps:
          return Android.Net.Uri.Parse("google.navigation:q=" + latitudeString + "," + longitudeString);
        case NavigationSoftwareEnum.Waze:
          return Android.Net.Uri.Parse("waze://?ll=" + latitudeString + "," + longitudeString + "&navigate=yes");
        default:
          return Android.Net.Uri.Parse("geo:" + latitudeString + "," + longitudeString + "?q=" + latitudeString + "," + longitudeString);
      }
    }

    /// <summary>
    /// Both ends are URL-encoded, so spaces become '+'. Every choice, Waze included, gets the same
    /// Google Maps web directions URL with saddr and daddr.
    /// </summary>
    static Android.Net.Uri GetIntentUriItinerary(NavigationSoftwareEnum navigationSoftware, String from, String to)
    { var fromString = WebUtility.UrlEncode(from);
      var toString = WebUtility.UrlEncode(to);
      switch (navigationSoftware)
      { case NavigationSoftwareEnum.GoogleMaps:
          return Android.Net.Uri.Parse("https://maps.google.com/maps/dir/?api=1&saddr=" + fromString + "&daddr=" + toString);
        case NavigationSoftwareEnum.Waze:
        default:
          return Android.Net.Uri.Parse("https://maps.google.com/maps/dir/?api=1&saddr=" + fromString + "&daddr=" + toString);
      }
    }

    /// <summary>
    /// The destination is free text, URL-encoded. The default case uses a geo URI centred on 0,0
    /// with the text as the search query, so the map app resolves the place itself.
    /// </summary>
    static Android.Net.Uri GetIntentUriNavigation(NavigationSoftwareEnum navigationSoftware, String location)
    { var locationString = WebUtility.UrlEncode(location);
      switch (navigationSoftware)
      { case NavigationSoftwareEnum.GoogleMaps:
          return Android.Net.Uri.Parse("google.navigation:q=" + locationString);
        case NavigationSoftwareEnum.Waze:
          return Android.Net.Uri.Parse("waze://?q=" + locationString + "&navigate=yes");
        default:
          return Android.Net.Uri.Parse("geo:0,0?q=" + locationString);
      }
    }

    /// <summary>
    /// Display-only variant. Waze gets navigate=no, so it shows the point without starting
    /// guidance; every other choice, Google Maps included, gets the geo URI.
    /// </summary>
    static Android.Net.Uri GetIntentUriForDisplayOnly(NavigationSoftwareEnum navigationSoftware, Decimal latitute, Decimal longitude)
    { var latitudeString = latitute.ToStringUsingEnglishCulture();
      var longitudeString = longitude.ToStringUsingEnglishCulture();
      if (navigationSoftware == NavigationSoftwareEnum.Waze)
        return Android.Net.Uri.Parse("waze://?ll=" + latitudeString + "," + longitudeString + "&navigate=no");
      return Android.Net.Uri.Parse("geo:" + latitudeString + "," + longitudeString + "?q=" + latitudeString + "," + longitudeString);
    }

    /// <summary>
    /// Text version of the display-only URI, with the same geo:0,0 search form as the navigation
    /// default.
    /// </summary>
    static Android.Net.Uri GetIntentUriForDisplayOnly(NavigationSoftwareEnum navigationSoftware, String location)
    { var locationString = WebUtility.UrlEncode(location);
      if (navigationSoftware == NavigationSoftwareEnum.Waze)
        return Android.Net.Uri.Parse("waze://?q=" + locationString + "&navigate=no");
      return Android.Net.Uri.Parse("geo:0,0?q=" + locationString);
    }

    /// <summary>
    /// For Google Maps the intent is pinned to the maps package, so a missing app raises
    /// ActivityNotFoundException instead of falling back to another handler. On that exception,
    /// Waze users are sent to the Waze store page and everyone else retries with the default URI
    /// and no package. A second failure shows an error box titled with the engine's display name.
    /// </summary>
    public override void ShowItineraryOnMap(String from,
                                            String to,
                                            WorkflowContext workflowContext)
    {  try
       { var uri = GetIntentUriItinerary(workflowContext.Engine.Options.LogicielNavigation, from, to);
         var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
         if (workflowContext.Engine.Options.LogicielNavigation == NavigationSoftwareEnum.GoogleMaps)
           intent.SetPackage("com.google.android.apps.maps");
         AndroidContext.Instance.MainActivity.StartActivity(intent);
       }
       catch (Android.Content.ActivityNotFoundException)
       { try
         { if (workflowContext.Engine.Options.LogicielNavigation == NavigationSoftwareEnum.Waze)
           { var marketUri = Android.Net.Uri.Parse("market://details?id=com.waze");
             var marketIntent = new Android.Content.Intent(Android.Content.Intent.ActionView, marketUri);
             AndroidContext.Instance.MainActivity.StartActivity(marketIntent);
           }
           else
           { var uri = GetIntentUriItinerary(NavigationSoftwareEnum.Defaut, from, to);
             var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
             AndroidContext.Instance.MainActivity.StartActivity(intent);
           }
         }
         catch (Android.Content.ActivityNotFoundException)
         { ((IPlatformSpecificForms)WorkflowEngine.PlatformSpecific).ModalErrorMessageBox("Veuillez installer un logiciel de navigation GPS", workflowContext.Engine.DisplayName, workflowContext);
         }
       }
    }

    /// <summary>
    /// Same fallback chain as ShowItineraryOnMap, built from the free-text navigation URI.
    /// </summary>
    public override void StartNavigationToAddress(String location,
                                                  WorkflowContext workflowContext)
    {  try
       { var uri = GetIntentUriNavigation(workflowContext.Engine.Options.LogicielNavigation, location);
         var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
         if (workflowContext.Engine.Options.LogicielNavigation == NavigationSoftwareEnum.GoogleMaps)
           intent.SetPackage("com.google.android.apps.maps");
         AndroidContext.Instance.MainActivity.StartActivity(intent);
       }
       catch (Android.Content.ActivityNotFoundException)
       { try
         { if (workflowContext.Engine.Options.LogicielNavigation == NavigationSoftwareEnum.Waze)
           { var marketUri = Android.Net.Uri.Parse("market://details?id=com.waze");
             var marketIntent = new Android.Content.Intent(Android.Content.Intent.ActionView, marketUri);
             AndroidContext.Instance.MainActivity.StartActivity(marketIntent);
           }
           else
           { var uri = GetIntentUriNavigation(NavigationSoftwareEnum.Defaut, location);
             var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
             AndroidContext.Instance.MainActivity.StartActivity(intent);
           }
         }
         catch (Android.Content.ActivityNotFoundException)
         { ((IPlatformSpecificForms)WorkflowEngine.PlatformSpecific).ModalErrorMessageBox("Veuillez installer un logiciel de navigation GPS", workflowContext.Engine.DisplayName, workflowContext);
         }
       }
    }

    /// <summary>
    /// The first attempt uses the display-only URI. The fallback uses the navigation builder's
    /// default case, which gives the same "geo:0,0?q=" form.
    /// </summary>
    public override void ShowAddressOnMap(String location,
                                          WorkflowContext workflowContext)
    {  try
       { var uri = GetIntentUriForDisplayOnly(workflowContext.Engine.Options.LogicielNavigation, location);
         var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
         if (workflowContext.Engine.Options.LogicielNavigation == NavigationSoftwareEnum.GoogleMaps)
           intent.SetPackage("com.google.android.apps.maps");
         AndroidContext.Instance.MainActivity.StartActivity(intent);
       }
       catch (Android.Content.ActivityNotFoundException)
       { try
         { if (workflowContext.Engine.Options.LogicielNavigation == NavigationSoftwareEnum.Waze)
           { var marketUri = Android.Net.Uri.Parse("market://details?id=com.waze");
             var marketIntent = new Android.Content.Intent(Android.Content.Intent.ActionView, marketUri);
             AndroidContext.Instance.MainActivity.StartActivity(marketIntent);
           }
           else
           { var uri = GetIntentUriNavigation(NavigationSoftwareEnum.Defaut, location);
             var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
             AndroidContext.Instance.MainActivity.StartActivity(intent);
           }
         }
         catch (Android.Content.ActivityNotFoundException)
         { ((IPlatformSpecificForms)WorkflowEngine.PlatformSpecific).ModalErrorMessageBox("Veuillez installer un logiciel de navigation GPS", workflowContext.Engine.DisplayName, workflowContext);
         }
       }
    }

    /// <summary>
    /// The FlowNumeric coordinates are cast to Decimal before formatting. The fallback geo URI
    /// comes from the navigation builder and has the same form as the display-only default.
    /// </summary>
    public override void ShowPositionOnMap(FlowNumeric latitute,
                                           FlowNumeric longitude,
                                           WorkflowContext workflowContext)
    {  try
       { var uri = GetIntentUriForDisplayOnly(workflowContext.Engine.Options.LogicielNavigation, (Decimal)latitute, (Decimal)longitude);
         var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
         if (workflowContext.Engine.Options.LogicielNavigation == NavigationSoftwareEnum.GoogleMaps)
           intent.SetPackage("com.google.android.apps.maps");
         AndroidContext.Instance.MainActivity.StartActivity(intent);
       }
       catch (Android.Content.ActivityNotFoundException)
       { try
         { if (workflowContext.Engine.Options.LogicielNavigation == NavigationSoftwareEnum.Waze)
           { var marketUri = Android.Net.Uri.Parse("market://details?id=com.waze");
             var marketIntent = new Android.Content.Intent(Android.Content.Intent.ActionView, marketUri);
             AndroidContext.Instance.MainActivity.StartActivity(marketIntent);
           }
           else
           { var uri = GetIntentUriNavigation(NavigationSoftwareEnum.Defaut, (Decimal)latitute, (Decimal)longitude);
             var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
             AndroidContext.Instance.MainActivity.StartActivity(intent);
           }
         }
         catch (Android.Content.ActivityNotFoundException)
         { ((IPlatformSpecificForms)WorkflowEngine.PlatformSpecific).ModalErrorMessageBox("Veuillez installer un logiciel de navigation GPS", workflowContext.Engine.DisplayName, workflowContext);
         }
       }
    }

    /// <summary>
    /// Coordinate navigation follows the same chain: the chosen app first, then the Waze store or
    /// the default geo URI, then an error box.
    /// </summary>
    public override void StartNavigationTo(FlowNumeric latitute,
                                           FlowNumeric longitude,
                                           WorkflowContext workflowContext)
    {  try
       { var uri = GetIntentUriNavigation(workflowContext.Engine.Options.LogicielNavigation, (Decimal)latitute, (Decimal)longitude);
         var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
         if (workflowContext.Engine.Options.LogicielNavigation == NavigationSoftwareEnum.GoogleMaps)
           intent.SetPackage("com.google.android.apps.maps");
         AndroidContext.Instance.MainActivity.StartActivity(intent);
       }
       catch (Android.Content.ActivityNotFoundException)
       { try
         { if (workflowContext.Engine.Options.LogicielNavigation == NavigationSoftwareEnum.Waze)
           { var marketUri = Android.Net.Uri.Parse("market://details?id=com.waze");
             var marketIntent = new Android.Content.Intent(Android.Content.Intent.ActionView, marketUri);
             AndroidContext.Instance.MainActivity.StartActivity(marketIntent);
           }
           else
           { var uri = GetIntentUriNavigation(NavigationSoftwareEnum.Defaut, (Decimal)latitute, (Decimal)longitude);
             var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
             AndroidContext.Instance.MainActivity.StartActivity(intent);
           }
         }
         catch (Android.Content.ActivityNotFoundException)
         { ((IPlatformSpecificForms)WorkflowEngine.PlatformSpecific).ModalErrorMessageBox("Veuillez installer un logiciel de navigation GPS", workflowContext.Engine.DisplayName, workflowContext);
         }
       }
    }

    ///////////////////////////////////////
    // 
    //   GPS
    //
    ///////////////////////////////////////
    public override IWorkflowResponse EnableGps(WorkflowContext workflowContext)
    { return MiscTools.ThrowableMethodToWorkflowResponse(() =>
      {  // d'abord il faut s'assoir sur le service
         // GPS is turned on only when both the binder and its service exist; otherwise nothing
         // happens and the call still succeeds.
         if (AndroidContext.Instance.ServiceBinder != null)
         { if (AndroidContext.Instance.ServiceBinder.Service != null)
           { AndroidContext.Instance.ServiceBinder.Service.EnsureGpsOn(workflowContext);
           }
         }
      });
    }

    /// <summary>
    /// The parameters are registered with the service before the permission request. GPS starts
    /// only if fine location is already granted when the request call returns.
    /// </summary>
    public override void StartGps(GlobalPositioningSystemController.GpsStartParameters parameter)
    { AndroidContext.Instance.ServiceBinder.Service.RegisterGpsStartParameters(parameter);
      AndroidContext.Instance.MainActivity.TryRequestPermission(EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Messages.Permission.AccessFineLocation", parameter), Android.Manifest.Permission.AccessFineLocation);
      if (AndroidContext.Instance.MainActivity.IsAllowedTo(Android.Manifest.Permission.AccessFineLocation))
        AndroidContext.Instance.ServiceBinder.Service.StartGps();
    }

    /// <summary>
    /// Does nothing when the binder or its service is missing.
    /// </summary>
    public override void StopGps(WorkflowContext workflowContext)
    {  if (AndroidContext.Instance.ServiceBinder != null)
       {  if (AndroidContext.Instance.ServiceBinder.Service != null)
          { AndroidContext.Instance.ServiceBinder.Service.StopGps();
          }
       }
    }


    ///////////////////////////////////////
    // 
    //   Various
    //
    ///////////////////////////////////////

    /// <summary>
    /// Retourne un identifiant à utiliser dans le constructeur
    /// </summary>
    public override String GetConstructorId()
    { if (Build.VERSION.SdkInt > BuildVersionCodes.R)  // cannot be used on SDK-30 (Android 11.0)
      { String wifiMac = null;
        // Sources are tried in a fixed order, and the first non-blank one wins. The order is the
        // Wi-Fi MAC (only on versions above API 30), then Build.Serial, then on API 26 and later
        // the secure Android ID, and finally a GUID kept in shared preferences.
        try
        { using (var wifiManager = (WifiManager)AndroidContext.GetAndroidContentContext().GetSystemService(Context.WifiService))
            wifiMac = wifiManager?.ConnectionInfo?.MacAddress;
          // MAC values containing that run of zero octets are discarded, so the next source is
          // used.
          if (wifiMac.SafeContains("00:00:00:00:00"))
            wifiMac = null;
        }
        catch (Exception ex)
        { ex.IgnoreThisException();
        }
        if (!wifiMac.IsNullOrWhiteSpace())
          return wifiMac;
      }

      // A serial is skipped when it is blank or when its upper-cased form matches one of the
      // listed values through Any.
      if (!Build.Serial.IsNullOrWhiteSpace() && !Build.Serial.SafeToUpper().Any("UNKNOWN", "0123456789ABCDEF", "0123456789", "00000000", "0000000000000"))  // "unknown" exists on Teguar Active-L Android 13
        return Build.Serial;
      // On API 26 and later the method ends here and returns the secure setting's value as it is.
      if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
        return Settings.Secure.GetString(AndroidContext.GetAndroidContentContext().ContentResolver, Settings.Secure.AndroidId);
      var sharedPrefs = AndroidContext.Instance.GetSharedPreferences();
      var id = sharedPrefs.GetString("AndroidId", null);
      if (!id.IsNullOrWhiteSpace())
        return id;
      // Older devices without a usable serial get a random GUID in "D" form (hyphenated hex
      // groups). It is stored under "AndroidId" with Apply, so later calls read back the same
      // value.
      id = Guid.NewGuid().ToString("D");
      var editor = sharedPrefs.Edit();
      editor.PutString("AndroidId", id);
      editor.Apply();
      return id;
    }

    ///////////////////////////////////////
    // 
    //   Scanner - remote
    //
    ///////////////////////////////////////
    public override Boolean IsRemoteScannerAvailable()
    { return RendatixScanJobController.IsAvailable();
    }

    /// <summary>
    /// A temp .jpg path is reserved first. The scan result is then decoded, resized and saved as
    /// JPEG to that path, and the path is returned.
    /// </summary>
    public override IWorkflowResponse<String> RemoteScanDocument(WorkflowContext workflowContext)
    { var destinationPathResp = AndroidContext.Instance.GetTempFile(".jpg");
      if (!destinationPathResp.Succeeded)
        return new WorkflowResponse<String>(destinationPathResp);

      // The controller is given the external pictures directory of the main activity's application
      // context, or of the general content context when there is no activity.
      var scanJobController = new RendatixScanJobController((AndroidContext.Instance.MainActivity?.ApplicationContext ?? AndroidContext.GetAndroidContentContext()).GetExternalFilesDir(Android.OS.Environment.DirectoryPictures));
      var scanResult = scanJobController.Scan(workflowContext);
      if (!scanResult.Succeeded)
        return new WorkflowResponse<String>(scanResult);

      // More than one returned document is logged as a warning; only the first one is used below.
      if (scanResult.Data.SafeListCount() > 1)
        LogWarn(workflowContext, nameof(AndroidPlatformSpecific) + "::" + nameof(RemoteScanDocument) + "() Only 1 document is expected in response");

      using (var b1 = Android.Graphics.BitmapFactory.DecodeFile(scanResult.Data.FirstOrDefault()))
      { var resized = b1.ResizeBitmap(2048, 2048);
        // A failed resize is logged and the decoded original is saved instead, so the caller still
        // receives an image path.
        if (!resized.Succeeded)
        { resized.LogAsError(workflowContext);
          return new WorkflowResponse<String>(b1.SaveBitmapIntoJpegFile(destinationPathResp.Data.Path)) { Data = destinationPathResp.Data.Path, Succeeded = true };
        }

        // The resized bitmap, made with 2048 by 2048 passed to ResizeBitmap, is disposed after
        // saving; the outer using disposes the decoded original.
        using (var b2 = resized.Data)
          return new WorkflowResponse<String>(b2.SaveBitmapIntoJpegFile(destinationPathResp.Data.Path)) { Data = destinationPathResp.Data.Path, Succeeded = true };
      }
    }

    ///////////////////////////////////////
    // 
    //   Speech recognizer
    //
    ///////////////////////////////////////
    /// <summary>
    /// Dis si la fonctionnalité est disponible
    /// </summary>
    public override Boolean IsSpeechRecognizerAvailable()
    { try
      { return SpeechRecognizer.IsRecognitionAvailable(AndroidContext.GetAndroidContentContext());
      }
      catch (Exception ex)
      { WorkflowEngine.PlatformSpecific.LogWarn(null, "AndroidSystemCallApi::IsSpeechRecognizerAvailable()", ex);
        // Any exception during the availability check is logged as a warning and reported as
        // unavailable.
        return false;
      }
    }

    public override IWorkflowResponse LaunchSpeechRecognizer(String language,
                                                             WorkflowContext workflowContext)
    { return MiscTools.ThrowableMethodToWorkflowResponse(() =>
      { var recognizer_intent = new Android.Content.Intent(RecognizerIntent.ActionRecognizeSpeech);
        // The prompt is the localized "speak now" text in the requested language. The intent asks
        // for the web-search language model and at most 10 results, and prefers offline
        // recognition from API 23. The result comes back to the main activity under request code
        // 1891.
        recognizer_intent.PutExtra(RecognizerIntent.ExtraPrompt, EmbeddedLocalization.GetTranslation("Dispatch.Messages.Mobile.SpeakNow", language, workflowContext));
        recognizer_intent.PutExtra(RecognizerIntent.ExtraLanguage, language);
        recognizer_intent.PutExtra(RecognizerIntent.ExtraLanguageModel, RecognizerIntent.LanguageModelWebSearch);
        recognizer_intent.PutExtra(RecognizerIntent.ExtraMaxResults, 10);
        if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
          recognizer_intent.PutExtra(RecognizerIntent.ExtraPreferOffline, true);
        AndroidContext.Instance.MainActivity.StartActivityForResult(recognizer_intent, 1891);
      });
    }

    ///////////////////////////////////////
    // 
    //   Camera
    //
    ///////////////////////////////////////
    /// <summary>
    /// Le terminal dispose il d'une caméra ?
    /// </summary>
    public override Boolean HasCamera()
    { return !GetTerminalType().SafeToUpper().Any("MC32", "MC33");
    }

    ///////////////////////////////////////
    // 
    //   Flashlight
    //
    ///////////////////////////////////////
    /// <summary>
    /// Turn on the flash light
    /// </summary>
    public override IWorkflowResponse SetFlashLight(Boolean turnOn, WorkflowContext workflowContext)
    { if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
      { if (flashLightCallback?.IsFlashLightOn == turnOn)  // already in the requested state ?
          return new WorkflowResponse { Succeeded = true };
        // Uses the camera2 torch on API 23 and later. On the first call flashLightCallback is
        // null, so the early-return check compares null with turnOn, is false, and the call
        // proceeds. Later calls skip the work when the callback last reported the requested state.
        // The callback is registered once, on a handler for the context's looper.
        try
        { var cameraManager = (Android.Hardware.Camera2.CameraManager)AndroidContext.GetAndroidContentContext().GetSystemService(Context.CameraService);
          if (cameraManager == null)
            return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "CameraManager not available" };

          // Only the first camera id is used; a device with no camera gets a failed response.
          var cameraId = cameraManager.GetCameraIdList().FirstOrDefault();
          if (cameraId.IsNullOrWhiteSpace())
            return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "No camera available" };
          if (flashLightCallback == null)
          { var handler = new Handler(AndroidContext.GetLooper());
            flashLightCallback = new FlashLightCallback();
            cameraManager.RegisterTorchCallback(flashLightCallback, handler);
          }
          // IsFlashLightOn changes later, when the callback reports the new mode, not as part of
          // SetTorchMode.
          cameraManager.SetTorchMode(cameraId, turnOn);
        }
        catch (Exception ex)
        { return new WorkflowResponse(ex) { UserFriendlyErrorMessage = "Flashlight not available" };
        }
      }
      else
      { var camera = legacyCamera ?? Android.Hardware.Camera.Open();
        // Before API 23 the legacy camera is opened once and kept in legacyCamera while the torch
        // is on. Turning the torch off stops the preview, releases the camera and clears the
        // field, so the next call opens it again. If GetParameters returns null, nothing changes
        // but success is still returned.
        if (camera == null)
          return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "Camera not available" };
        legacyCamera = camera;
        var camParam = camera.GetParameters();
        if (camParam != null) 
        { if (turnOn)
          { camParam.FlashMode = Android.Hardware.Camera.Parameters.FlashModeTorch;
            camera.SetParameters(camParam);
            camera.StartPreview();
          }
          else
          { camParam.FlashMode = Android.Hardware.Camera.Parameters.FlashModeOff;
            camera.SetParameters(camParam);
            camera.StopPreview();
            camera.Release();
            legacyCamera = null;
          }
        }
      }
      return new WorkflowResponse { Succeeded = true };
    }
    /// <summary>
    /// Torch callback that stores the last reported state, for any camera, in IsFlashLightOn. The
    /// IntPtr and JniHandleOwnership constructor is the one Xamarin.Android uses when the Java side
    /// creates the managed peer.
    /// </summary>
    class FlashLightCallback : Android.Hardware.Camera2.CameraManager.TorchCallback
    { public FlashLightCallback()
      { }

      public FlashLightCallback(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
      { } 

      public override void OnTorchModeChanged(string cameraId, bool enabled)
      { this.IsFlashLightOn = enabled;
        base.OnTorchModeChanged(cameraId, enabled);
      }

      public bool IsFlashLightOn { get; set; } = false;
    }
    /// <summary>
    /// Created on the first camera2 flashlight call. legacyCamera is non-null only while the
    /// pre-API 23 torch is on.
    /// </summary>
    FlashLightCallback flashLightCallback = null;
    Android.Hardware.Camera legacyCamera = null;

    /// <summary>
    /// Reports false when the package manager is not available.
    /// </summary>
    public override Boolean IsFlashLightAvailable()
    { return AndroidContext.Instance.MainActivity.PackageManager?.HasSystemFeature(Android.Content.PM.PackageManager.FeatureCameraFlash) ?? false;
    }

    ///////////////////////////////////////
    // 
    //   DocumentScanner
    //
    ///////////////////////////////////////
    /// <summary>
    /// Identifie si l'application sait convertir une image en document PDF
    /// </summary>
    public override Boolean CanConvertImageToPdf(WorkflowContext workflowContext)
    { return CanUsePdfControl();
    }

    /// <summary>
    /// Converti l'image en un pdf
    /// </summary>
    public override IWorkflowResponse<String> ImageToPdf(String imagePath, WorkflowContext workflowContext)
    { var destinationPathResp = AndroidContext.Instance.GetTempFile(".pdf");
      if (!destinationPathResp.Succeeded)
        return new WorkflowResponse<String>(destinationPathResp);
      // The section's page size is set to the image's physical dimensions, and the image is drawn
      // from the origin across the page's size, so the single page carries just the image.
      try
      { using (var document = new Syncfusion.Pdf.PdfDocument())
        { using (var fileStream = System.IO.File.OpenRead(imagePath))
          { fileStream.Position = 0;
            var image = Syncfusion.Pdf.Graphics.PdfImage.FromStream(fileStream);
            var section = document.Sections.Add();
            section.PageSettings.Width = image.PhysicalDimension.Width;
            section.PageSettings.Height = image.PhysicalDimension.Height;
            var page = section.Pages.Add();
            page.Graphics.DrawImage(image, new Syncfusion.Drawing.PointF(0, 0), new Syncfusion.Drawing.SizeF(page.Size.Width, page.Size.Height));
            // The document is saved to the reserved temp .pdf. Any failure, including a missing or
            // unreadable source image, comes back as a failed response.
            using (var pdfDocumentStream = System.IO.File.Create(destinationPathResp.Data.Path))
            { document.Save(pdfDocumentStream);
              return new WorkflowResponse<String>() { Succeeded = true, Data = destinationPathResp.Data.Path };
            }
          }
        }
      }
      catch (Exception ex)
      { return new WorkflowResponse<String>(ex) { Succeeded = false, UserFriendlyErrorMessage = "ImageToPdf() failed" };
      }
    }

    ///////////////////////////////////////
    // 
    //   Multiple scanner ...
    //
    ///////////////////////////////////////
    public override Boolean IsBarcodeScanningLaunchable()
    { return AndroidBarcodeReader.scanBarcodeUsingCameraAvailable
          && HasCamera();
    }

    /// <summary>
    /// Document scanning also requires the camera check, so the devices HasCamera excludes cannot
    /// launch it.
    /// </summary>
    public override Boolean IsDocumentScanningLaunchable()
    { return TorreRix.DocumentScanner.Android.DocumentScannerView.IsAvailable
          && HasCamera();
    }

    ///////////////////////////////////////
    // 
    //   Communication
    //
    ///////////////////////////////////////
    public override IWorkflowResponse CallPhoneNumber(String number, WorkflowContext workflowContext)
    { return MiscTools.ThrowableMethodToWorkflowResponse(() =>
      { var uri = Android.Net.Uri.Parse("tel:" + number);
        // ActionDial opens the dialer with the number filled in; the user still places the call.
        var intent = new Android.Content.Intent(Android.Content.Intent.ActionDial, uri);
        AndroidContext.Instance.MainActivity.StartActivity(intent);
      });
    }

    public override IWorkflowResponse SendEmailTo(String email, WorkflowContext workflowContext)
    { return MiscTools.ThrowableMethodToWorkflowResponse(() =>
      { var intent = new Android.Content.Intent(Android.Content.Intent.ActionSend);
        // The type is set to message/rfc822 and the address is passed as a one-element array, the
        // form ExtraEmail takes. No subject or body is set.
        intent.SetType("message/rfc822");
        intent.PutExtra(Android.Content.Intent.ExtraEmail, new[] { email });
        AndroidContext.Instance.MainActivity.StartActivity(intent);
      });
    }

    ///////////////////////////////////////
    // 
    //   Barcode scanning
    //
    ///////////////////////////////////////
    static MobileBarcodeScanner CreateScanner(Boolean forceFlashlight, Boolean scanContinuously, String scanLabel, WorkflowContext workflowContext)
    { AndroidContext.Instance.MainActivity.TryRequestPermission(EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Messages.Permission.Camera", workflowContext), Android.Manifest.Permission.Camera);
      // Every new scanner resets the shared scan state: the continuous scanner reference, the
      // label template, and the last barcode, so a code handled in an earlier session is accepted
      // again. The camera permission request just before this is made with a localized
      // explanation.
      currentMultiScanner = null;
      lastBarcode = null;
      scanLabelWithTags = scanLabel;

      // The overlay layout is inflated without a parent and supplies the end button and the label
      // view, both looked up by numeric id.
      var view = ((LayoutInflater)AndroidContext.GetAndroidContentContext().GetSystemService(Context.LayoutInflaterService)).Inflate(2131361919, null);
      var endScanButton = view.GetViewById<Android.Widget.Button>(2131231071);
      scanLabelTextView = view.GetViewById<Android.Widget.TextView>(2131230998);
      // Tags in the label are replaced now for the first display. The raw template stays in
      // scanLabelWithTags so BarcodeScanHandling can evaluate it again after each scan.
      scanLabelTextView?.SetTextAndVisibility(WorkflowEngine.ReplaceTags(scanLabelWithTags, workflowContext));
      if (scanLabelTextView != null)
        scanLabelTextView.TextSize = (Single)MathAndUnitTools.PixelToSp(9);
      // The button reads Ending in continuous mode and Cancel in single mode; in both modes it
      // cancels the scanner.
      endScanButton.Text = scanContinuously ? EmbeddedLocalization.GetTranslation("Dispatch.Shared.Basics.Ending", workflowContext) : EmbeddedLocalization.GetTranslation("Dispatch.Shared.Basics.Cancel", workflowContext);
      endScanButton.TextSize = (Single)MathAndUnitTools.PixelToSp(9);
      var scanner = new MobileBarcodeScanner { UseCustomOverlay = true,
                                               CustomOverlay = view
                                             };
      endScanButton.Click += (s, e) => scanner.Cancel();
      // When the overlay leaves the window, the continuous scanner reference is cleared and the
      // ZXing activity's task is killed by class name.
      view.ViewDetachedFromWindow += (sender, e) =>
      { currentMultiScanner = null;
        AndroidContext.KillTaskByIntentComponentClassName(nameof(ZXing.Mobile.ZxingActivity));
      };
      // With forceFlashlight, the torch is turned on 200 ms after the overlay is attached, through
      // a looper handler, with both the posting and the torch call wrapped in CallInSilent.
      if (forceFlashlight)
        view.ViewAttachedToWindow += (sender, e) =>
        { var handler = new Handler(AndroidContext.GetLooper());
          MiscTools.CallInSilent(() => handler.PostDelayed(() => MiscTools.CallInSilent(() => scanner.Torch(true), false, workflowContext), 200), false, workflowContext);
        };
      return scanner;
    }
    

    /// <summary>
    /// Results are ignored while no workflow is running, when the result is null, when the screen
    /// has no form, or when the code equals the previous one. For scans A, A, B, A, the first A,
    /// then B, then the last A are handled.
    /// </summary>
    static void BarcodeScanHandling(ZXing.Result result, WorkflowScreen workflowScreen)
    { if (!WorkflowManager.IsRunning)
        return;
      // The engine is read on the calling thread and captured for the background task below.
      var engine = WorkflowManager.CurrentEngine;
     
      if (result != null && workflowScreen.Form != null && lastBarcode != result.Text)
      { lastBarcode = result.Text;

        // The rest runs on a background task. A new context is created from the captured engine,
        // the beep plays, and the form's ScanHandling decides what happens next.
        MiscTools.RunTask(() => 
        { var workflowContext = engine.CreateWorkflowContext();

          WorkflowEngine.PlatformSpecific.PlayBeepSound(workflowContext);
          var scan = workflowScreen.Form?.ScanHandling(result.Text);
          // The scanner is cancelled when ScanHandling returned null, or when it reported an error
          // or asked to close while a continuous scanner is open. Otherwise, unless closing was
          // requested, the label is refreshed on the UI thread with its tags replaced again.
          if ( scan == null
            || ((scan.ErrorDuringScanProcessing || scan.ShouldCloseMultiScanPopup) && currentMultiScanner != null)
             )
            currentMultiScanner?.Cancel();
          else 
          if (!scan.ShouldCloseMultiScanPopup && scanLabelTextView != null) 
            AndroidContext.Instance.RunOnUiThread(() => scanLabelTextView?.SetTextAndVisibility(WorkflowEngine.ReplaceTags(scanLabelWithTags, workflowContext)), false).EnsureSuccess(workflowContext);
        }, "BarcodeScanHandling");
      }
    }

    /// <summary>
    /// The scanner is stored in currentMultiScanner after CreateScanner has reset it.
    /// ScanContinuously then starts on the UI thread, and every result goes to BarcodeScanHandling
    /// for the screen captured now. This is the only RunOnUiThread call in the class that passes
    /// true.
    /// </summary>
    static void InternalLaunchBarcodeContinuouslyScanning(Boolean forceFlashlight, String scanLabel, WorkflowContext workflowContext)
    { currentMultiScanner = CreateScanner(forceFlashlight, true, scanLabel, workflowContext);
      AndroidContext.Instance.RunOnUiThread(() => currentMultiScanner.ScanContinuously(result => BarcodeScanHandling(result, workflowContext.Screen)), true).EnsureSuccess(workflowContext);
    }

    /// <summary>
    /// Declared async void, so LaunchBarcodeScanning returns before the scan finishes, and
    /// exceptions can only be handled here, where they are logged. After Scan completes, the label
    /// reference is cleared and the scanner is cancelled before the result is handled.
    /// </summary>
    static async void InternalLaunchBarcodeScanning(Boolean forceFlashlight, String scanLabel, WorkflowContext workflowContext)
    { try
      { var scanner = CreateScanner(forceFlashlight, false, scanLabel, workflowContext);
        ZXing.Result result = await scanner.Scan().ConfigureAwait(false);
        scanLabelTextView = null;
        scanner.Cancel();
        BarcodeScanHandling(result, workflowContext.Screen);
      }
      catch (Exception ex)
      { LoggingTools.LogError($"{nameof(InternalLaunchBarcodeScanning)}() failed", ex, true);
      }
    }

    /// <summary>
    /// Only exceptions raised while starting a scan reach the wrapper. The outcome of the scan
    /// itself goes to BarcodeScanHandling, not into this response.
    /// </summary>
    public override IWorkflowResponse LaunchBarcodeScanning(Boolean forceFlashlight, Boolean scanContinuously, String scanLabel, WorkflowContext workflowContext)
    { return MiscTools.ThrowableMethodToWorkflowResponse(() =>
      { if (scanContinuously)
          InternalLaunchBarcodeContinuouslyScanning(forceFlashlight, scanLabel, workflowContext);
        else
          InternalLaunchBarcodeScanning(forceFlashlight, scanLabel, workflowContext);
      });
    }

    /// <summary>
    /// Static scan state shared by CreateScanner, BarcodeScanHandling and DisplayModalForm. It
    /// holds the overlay's label view, the label template with tags, the continuous scanner (null
    /// when none is open) and the text of the last handled code.
    /// </summary>
    static TextView scanLabelTextView;
    static String scanLabelWithTags;
    internal static MobileBarcodeScanner currentMultiScanner;  
    static String lastBarcode;

    ///////////////////////////////////////
    // 
    //   Documents scanning
    //
    ///////////////////////////////////////
    public override IWorkflowResponse LaunchDocumentScanning(WorkflowContext workflowContext)
    { return MiscTools.ThrowableMethodToWorkflowResponse(() =>
      { var fragment = new PhotoDocumentFragment(workflowContext.Engine);
        // The photo document fragment is added under the tag "photoDocument" rather than switched
        // in.
        AndroidContext.Instance.AddFragment(fragment, "photoDocument");
      });
    }

    ///////////////////////////////////////
    // 
    //   System details
    //
    ///////////////////////////////////////

    /// <summary>
    /// Retourne le nom de la plateforme
    /// </summary>
    public override String GetPlatformName()
    { return "Android";
    }

    /// <summary>
    /// Retourne le type de terminal
    /// </summary>
    public override String GetTerminalType()
    { return Build.Device;
    }

    /// <summary>
    /// Retourne le nom du terminal
    /// </summary>
    public override String GetTerminalName()
    { return Build.Manufacturer + " " + Build.Model;
    }

    /// <summary>
    /// Retourne la version détaillée du système d'exploitation
    /// </summary>
    public override String GetSystemVersion()
    { return String.Format("{0} {1} (API {2})", GetPlatformName(), Build.VERSION.Release, Build.VERSION.SdkInt);
    }

    /// <summary>
    /// Sur les télhphones, retourne le numéro de téléphone
    /// </summary>
    public override String GetCallNumber()
    { return null;
    }

    /// <summary>
    /// Retourne l'operateur SIM
    /// </summary>
    public override String GetSimOperator()
    { return null;
    }

    /// <summary>
    /// Si la plateforme est GSM, retourne l'IMEI
    /// </summary>
    public override String GetImei()
    { return null;
    }

    /// <summary>
    /// Si la plateforme est GSM, retourne l'IMSI
    /// </summary>
    public override String GetImsi()
    { return null;
    }

    /// <summary>
    /// Retourne la résolution haute ou basse de l'écran
    /// </summary>
    public override ResolutionEnum GetScreenResolution()
    { if (AndroidContext.Instance.GetDisplayHeightPixels() >= 640)
        return ResolutionEnum.High;
      // Heights below 640 pixels, such as 639, fall through to Low; a height of exactly 640 counts
      // as High.
      return ResolutionEnum.Low;
    }

    /// <summary>
    /// Retourne la ratio de l'ecran (en DP, ce qui permet de calculer si éligible pour une tablette).
    /// Utilise le plus petit côté
    /// </summary>
    public override FlowNumeric GetScreenRatio()
    { var width = AndroidContext.Instance.GetDisplayWidthPixels();  // en pixels
      var height = AndroidContext.Instance.GetDisplayHeightPixels();  // en pixels
      var densityDpi = AndroidContext.Instance.GetDisplayDensityDpi();
      // The smaller side in pixels divided by the density in dpi gives the short side in inches.
      // For 1200 by 1920 at 240 dpi that is 5, and 5 - 0.35 = 4.65. For 480 by 800 at 240 dpi it
      // is 2, which is not above 2, so the result is 2 - 0.2 = 1.8.
      var correctedSize = Math.Min(width, height) / densityDpi;
      return correctedSize - (correctedSize > 2 ? 0.35f : 0.200f);
    }

    ///////////////////////////////////////
    // 
    //   SMS send/receive
    //
    ///////////////////////////////////////

    /// <summary>
    /// Envoie du message texte
    /// </summary>
    public override void SendTextMessageAsync(String message,
                                              String phoneNumber,
                                              Int32 smsId,
                                              WorkflowContext workflowContext)
    { // checking length of the message
      // Messages longer than 459 characters are rejected before any intent is built and reported
      // as ContentTooLong: 459 characters are accepted, 460 are not.
      if (message.Length > 459)
      { WorkflowManager.NotifyTextMessageSendingStatus(smsId, TextMessageSendStatusEnum.ContentTooLong, null, workflowContext);
        return;
      }
      try
      { Intent smsIntent;
        // From API 19, a SENDTO intent carries the address and text and is pinned to the default
        // SMS app when one is set. Older versions use a VIEW intent with the mms-sms type. Both
        // then get an smsto data URI and the body in sms_body.
        if (Build.VERSION.SdkInt >= BuildVersionCodes.Kitkat)
        { smsIntent = new Intent(Intent.ActionSendto);
          smsIntent.PutExtra("address", phoneNumber);
          smsIntent.PutExtra(Intent.ExtraText, message);
          var defaultSms = Telephony.Sms.GetDefaultSmsPackage(AndroidContext.GetAndroidContentContext());
          if (defaultSms != null)
            smsIntent.SetPackage(defaultSms);
        }
        else
        { smsIntent = new Intent(Intent.ActionView);
          smsIntent.SetType("vnd.android-dir/mms-sms");
        }
        smsIntent.SetData(Android.Net.Uri.Parse("smsto: " + phoneNumber));
        smsIntent.PutExtra("sms_body", message);
        AndroidContext.Instance.MainActivity.StartActivity(smsIntent);
        // Ok is reported as soon as the composing activity starts; the user sends the message from
        // that app. A failure to start it is logged and reported as GenericFailure with the
        // exception message.
        WorkflowManager.NotifyTextMessageSendingStatus(smsId, TextMessageSendStatusEnum.Ok, null, workflowContext);
      }
      catch (Exception ex)
      { LogError(workflowContext, "AndroidPlatformSpecific::SendTextMessageAsync()", ex);
        WorkflowManager.NotifyTextMessageSendingStatus(smsId, TextMessageSendStatusEnum.GenericFailure, ex.Message, workflowContext);
      }
    }

    ///////////////////////////////////////
    // 
    //   Log management
    //
    ///////////////////////////////////////
    public override void LogFatal(WorkflowContext workflowContext, String msg)
    { try
      { AndroidFileLogger.Instance.Logger.Fatal(msg);
      }
      catch (Exception ex)
      { ex.DoNothing();
      }
    }

    /// <summary>
    /// Every log method forwards to the matching level of the file logger and ignores the workflow
    /// context. An exception thrown by the logger itself is swallowed, so logging never throws into
    /// the caller.
    /// </summary>
    public override void LogFatal(WorkflowContext workflowContext, String msg, Exception e)
    { try
      { AndroidFileLogger.Instance.Logger.Fatal(msg, e);
      }
      catch (Exception ex)
      { ex.DoNothing();
      }
    }

    /// <summary>
    /// The catch blocks across this class report their failures through the LogError overloads
    /// here.
    /// </summary>
    public override void LogError(WorkflowContext workflowContext,
                                  String msg)
    {  try
      { AndroidFileLogger.Instance.Logger.Error(msg);
      }
      catch (Exception ex)
      { ex.DoNothing();
      }
    }

    public override void LogError(WorkflowContext workflowContext,
                                  String msg,
                                  Exception e)
    {  try
      { AndroidFileLogger.Instance.Logger.Error(msg, e);
      }
      catch (Exception ex)
      { ex.DoNothing();
      }
    }

    public override void LogWarn(WorkflowContext workflowContext,
                                 String msg)
    {  try
      { AndroidFileLogger.Instance.Logger.Warn(msg);
      }
      catch (Exception ex)
      { ex.DoNothing();
      }
    }

    public override void LogWarn(WorkflowContext workflowContext,
                                 String msg,
                                 Exception e)
    {  try
      { AndroidFileLogger.Instance.Logger.Warn(msg, e);
      }
      catch (Exception ex)
      { ex.DoNothing();
      }
    }

    public override void LogInfo(WorkflowContext workflowContext,
                                 String msg)
    {  try
      { AndroidFileLogger.Instance.Logger.Info(msg);
      }
      catch (Exception ex)
      { ex.DoNothing();
      }
    }

    public override void LogInfo(WorkflowContext workflowContext,
                                 String msg,
                                 Exception e)
    {  try
      { AndroidFileLogger.Instance.Logger.Info(msg, e);
      }
      catch (Exception ex)
      { ex.DoNothing();
      }
    }

    public override void LogDebug(WorkflowContext workflowContext,
                                  String msg)
    {  try
      { AndroidFileLogger.Instance.Logger.Debug(msg);
      }
      catch (Exception ex)
      { ex.DoNothing();
      }
    }

    public override void LogDebug(WorkflowContext workflowContext,
                                  String msg,
                                  Exception e)
    {  try
      { AndroidFileLogger.Instance.Logger.Debug(msg, e);
      }
      catch (Exception ex)
      { ex.DoNothing();
      }
    }

    /// <summary>
    /// Reserves a temp .zip and has the file logger write the archive there, then returns its path.
    /// Failures are logged and returned as failed responses.
    /// </summary>
    public override IWorkflowResponse<String> GetLogsFile(WorkflowContext workflowContext)
    { try
      { var destinationPathResp = AndroidContext.Instance.GetTempFile(".zip");
        if (!destinationPathResp.Succeeded)
          return new WorkflowResponse<String>(destinationPathResp);
        AndroidFileLogger.Instance.CreateLogsArchiveFile(destinationPathResp.Data.Path);
        return new WorkflowResponse<String>(){ Succeeded = true, Data = destinationPathResp.Data.Path };
      }
      catch (Exception ex)
      { LogError(workflowContext, "AndroidSystemCallApi::GetLogsFile", ex);
        return new WorkflowResponse<String>(ex);
      }
    }

    /// <summary>
    /// When zipped is set, the contents go into a single "cache.txt" entry of a temp .zip;
    /// otherwise they are written as plain text to a temp .txt. The temp path is returned in both
    /// cases.
    /// </summary>
    public override WorkflowResponse<String> SaveFileContentsInTemporaryFile(String contents, Boolean zipped)
    { return MiscTools.ThrowableMethodToWorkflowResponse(() =>
      { var destinationPathResp = AndroidContext.Instance.GetTempFile(zipped ? ".zip" : ".txt");
        if (!destinationPathResp.Succeeded)
          return new WorkflowResponse<String>(destinationPathResp);
        if (zipped)
          ZipContents(contents, "cache.txt", destinationPathResp.Data.Path);
        else
          File.WriteAllText(destinationPathResp.Data.Path, contents);
        return new WorkflowResponse<String>() { Data = destinationPathResp.Data.Path, Succeeded = true };
      });
    }

    ///////////////////////////////////////
    // 
    //   Vibrator
    //
    ///////////////////////////////////////
    public override void Vibrate(Int32 durationMs,
                                 WorkflowContext workflowContext)
    { try
      { Android.OS.Vibrator vibrator = null;
        // Above API 30 the default vibrator comes from VibratorManager; otherwise it comes from
        // the legacy vibrator service. A missing service or a device without a vibrator makes the
        // call do nothing.
        if (Build.VERSION.SdkInt > BuildVersionCodes.R)  // cannot be used on SDK-30 (Android 11.0)
        { if (AndroidContext.GetAndroidContentContext().GetSystemService(Context.VibratorManagerService) is Android.OS.VibratorManager vibratorService)
            vibrator = vibratorService.DefaultVibrator;
        }
        else
        { vibrator = AndroidContext.GetAndroidContentContext().GetSystemService(Context.VibratorService) as Android.OS.Vibrator;
        }
        // API 26 and later use a one-shot effect at the default amplitude, and older versions use
        // the duration overload. The vibrator wrapper is disposed afterwards.
        if (vibrator != null && vibrator.HasVibrator)
        { try
          { if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
              vibrator.Vibrate(Android.OS.VibrationEffect.CreateOneShot(durationMs, Android.OS.VibrationEffect.DefaultAmplitude));
            else
              vibrator.Vibrate(durationMs);
          }
          finally
          { vibrator.SafeDispose();
          }
        }
      }
      catch (Exception ex)
      { LogError(null, nameof(AndroidPlatformSpecific) + "::" + nameof(Vibrate) + "()", ex);
      }
    }

    ///////////////////////////////////////
    // 
    //   Program scheduling
    //
    ///////////////////////////////////////
    public override void PlanAutoLaunch(Int32 hour, Int32 minute, WorkflowContext workflowContext)
    { NotificationScheduler.SetReminder(hour, minute, AndroidContext.GetAndroidContentContext(), true, null, null, workflowContext.Engine);
    }

    ///////////////////////////////////////
    // 
    //   Installation
    //
    ///////////////////////////////////////
    public override WorkflowResponse Install(String pathOrName, WorkflowContext workflowContext)
    { throw new NotSupportedException("Install");
    }

    ///////////////////////////////////////
    // 
    //   Various
    //
    ///////////////////////////////////////
    public override IWorkflowResponse OpenFileUsingThirdPartyApplication(String path, WorkflowContext workflowContext)
    { return OpenUrlUsingThirdPartyApplication(path, workflowContext);
    }

    /// <summary>
    /// Files and links share one handler, which decides from the string whether it is a web URL.
    /// </summary>
    public override IWorkflowResponse OpenLink(String link, WorkflowContext workflowContext)
    { return OpenUrlUsingThirdPartyApplication(link, workflowContext);
    }

    /// <summary>
    /// A null path throws before the try, so it reaches the caller as ArgumentNullException. Web
    /// URLs are opened directly with no MIME type. Anything else is treated as a file, resolved to
    /// a local path and opened through a chooser.
    /// </summary>
    IWorkflowResponse OpenUrlUsingThirdPartyApplication(String path, WorkflowContext workflowContext)
    { if (path == null)
        throw new ArgumentNullException(nameof(path));
      // The response starts as a success and is replaced only by the failures caught below.
      var toReturn = new WorkflowResponse(true);
      try
      { String mimeType = null;
        Android.Net.Uri uri;
        if (path.IsHttpOrHttpsUrl())
        { uri = Android.Net.Uri.Parse(path);
        }
        else
        { var extension = Path.GetExtension(path);
          if (extension.IsNullOrWhiteSpace())
            mimeType = "*/*";
          else
          { switch(extension.ToLower())
            { case ".doc":
              case ".docx":
                mimeType = "application/msword";
                break;
              case ".pdf":
                mimeType = "application/pdf";
                break;
              case ".xls":
              case ".xlsx":
                mimeType = "application/vnd.ms-excel";
                break;
              default:
               mimeType = "*/*";
               break;
            }
          }

          // Uses the same four-place lookup as PlayStream. A file found in a workflow directory,
          // after missing both as given and in the cache directory, is marked as generated. A file
          // missing everywhere returns a failed response naming it.
          var isGenerated = false;
          var completePath = path;
          if (!File.Exists(completePath))
            completePath = Path.Combine(AndroidContext.Instance.CacheFilesDirectoryPath, Path.GetFileName(path));
          if (!File.Exists(completePath))
          { isGenerated = true;
            completePath = Path.Combine(CommonModernContext.Instance.GetWorkFlowDirectoryPath(workflowContext.Engine), Path.GetFileName(path));
          }
          if (!File.Exists(completePath))
          { isGenerated = true;
            completePath = Path.Combine(CommonModernContext.Instance.DefaultWorkFlowDirectoryPath, Path.GetFileName(path));
          }
          if (!File.Exists(completePath))
            return new WorkflowResponse() { Succeeded = false, UserFriendlyErrorMessage = "Fichier " + Path.GetFileName(path) + " introuvable" };

          if (isGenerated) // generated file can be stored in another directory
          { var newCompletePath = Path.Combine(AndroidContext.Instance.CacheFilesDirectoryPath, Path.GetFileName(path));
            // The workflow-directory file is copied into the cache directory under the same name
            // and registered as a temporary file of the screen, so the intent points at the cache
            // copy.
            CopyFile(completePath, newCompletePath);
            workflowContext.Screen.AddTemporaryFile(newCompletePath);
            completePath = newCompletePath;
          }

          var file = new Java.IO.File(completePath);
          // The file is made readable by everyone and passed on as a file URI.
          file.SetReadable(true, false);
          uri = Android.Net.Uri.FromFile(file);
        }
        // The intent is started 200 ms later from a looper handler. An ActivityNotFoundException
        // at that point only shows a toast and leaves toReturn unchanged. The catches around
        // PostDelayed see only errors raised while scheduling, so the response is success even
        // when no app can open the file.
        var result = AndroidContext.Instance.RunOnUiThread(() =>
        { var handle = new Handler(AndroidContext.GetLooper());
          try
          { handle.PostDelayed(() =>
            { try
              { var intentOpenFile = new Android.Content.Intent(Android.Content.Intent.ActionView);
              // NoHistory keeps the viewer activity out of the back stack once the user leaves it.
              intentOpenFile.SetFlags(ActivityFlags.NoHistory);
              if (!mimeType.IsNullOrWhiteSpace())
              { intentOpenFile.SetDataAndType(uri, mimeType);
                var chooserIntent = Android.Content.Intent.CreateChooser(intentOpenFile, "Open File");
                AndroidContext.Instance.MainActivity.StartActivity(chooserIntent);
              }
              else
              { intentOpenFile.SetData(uri);
                AndroidContext.Instance.MainActivity.StartActivity(intentOpenFile);
              }
              }
              catch (Android.Content.ActivityNotFoundException)
              { Toast.MakeText(AndroidContext.GetAndroidContentContext(), "Merci d'installer une application capable de lire ce format", ToastLength.Long).Show();
              }
            }, 200);
          }
          catch (Android.Content.ActivityNotFoundException)
          { toReturn = new WorkflowResponse(false) { UserFriendlyErrorMessage = "Merci d'installer une application capable de lire ce format", IsUserError = true };
          }
          catch (Exception ex)
          { toReturn = new WorkflowResponse(ex);
          }
        }, false);
        if (!result.Succeeded)
          return result;
      }
      catch (Exception ex)
      { toReturn = new WorkflowResponse(ex);
      }
      // Success unless resolving the path, scheduling the intent or the UI-thread call failed.
      return toReturn;
    }

    /// <summary>
    /// Retourne la version détaillée de l'application
    /// </summary>
    public override String GetApplicationVersionCode()
    { return AndroidContext.Instance.GetApplicationVersionName();
    }
  }
}
