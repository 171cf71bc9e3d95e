using System;

namespace TorreRix.AndroidMobile.Tools
{
    /// <summary>
    /// Application-not-responding watchdog: its listener is told when the UI thread has stopped
    /// answering (MainActivity.FlowANRListener logs the report).
    /// </summary>
    internal class ANRWatchDog
    {
        internal interface IANRListener
        {
            void OnAppNotResponding(ANRError error);
        }
    }

    /// <summary>
    /// Report of an application-not-responding state.
    /// </summary>
    internal class ANRError : Exception
    {
    }
}
