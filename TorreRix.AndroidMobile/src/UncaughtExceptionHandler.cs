using System;
using Android.OS;
using Android.Runtime;
using Android.Util;
using TorreRix.Engine;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using Java.Interop;
using Java.Lang;

namespace TorreRix.AndroidMobile
{
    public partial class MainActivity
    {
        internal class UncaughtExceptionHandler : Java.Lang.Object, Thread.IUncaughtExceptionHandler
        {
            public UncaughtExceptionHandler()
            {
            }

            public UncaughtExceptionHandler(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Filters out known harmless framework errors by matching their messages and logs
            /// everything else. Mono's signal handlers are removed while it runs and are always put
            /// back.
            /// </summary>
            public void UncaughtException(Thread thread, Throwable ex)
            {
                // Le signal handler est un patch de Mono pour intercepter les ThreadAbortExecption,
                // si l'on veut pouvoir interce^pter des exceptions android, il faut déinstaller ces handler
                Mono.Runtime.RemoveSignalHandlers();

                try
                {
                    if (ex is IndexOutOfBoundsException && ex.Message.SafeContains("setSpan (-1 ... -1) starts before 0"))
                    {
                        return;
                    }
                    if (ex is RuntimeException && ex.Message.SafeContains("Unable to resume activity"))
                    {
                        return;
                    }
                    if (ex.Message.SafeContains("finalize() timed out"))
                    {
                        return;
                    }
                    if (ex.Message.SafeContains("getImportantForAccessibility"))
                    {
                        return;
                    }
                    LoggingTools.LogError("UncaughtException: "+ ex.GetDetailedMessage(), ex);
                }
                catch (System.Exception e2)
                {
                    e2.DoNothing();
                }
                finally
                {
                    // le signal handle doit être réinstaller, car il est employé pour catcher les ThreadAbortExecption de Monodroid
                    Mono.Runtime.InstallSignalHandlers();
                }
            }
        }
    }
}
